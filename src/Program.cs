using System;
using System.IO;
using System.Reflection;
using System.EnterpriseServices.Internal;

namespace InstGACReg
{
    class Program
    {
        static int Main(string[] args)
        {
            // Exit codes: 0 success, 1 failure, 2 wrong argument count, 3 missing file, 4
            // unsigned, 5 unknown action.
            if (args.Length != 2)
                return 2;

            string option = args[0], assemblyPath = args[1];

            // Make sure the assembly actually exists
            if (!File.Exists(assemblyPath))
                return 3;

            Publish pub;

            if (option.Equals("GAC"))
            {
                // Make sure the assembly has a strong name
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(assemblyPath);
                // GetPublicKey returns null or an empty array for an assembly without a strong name,
                // which the GAC cannot hold, so install stops with code 4.
                if (assemblyName.GetPublicKey() == null || assemblyName.GetPublicKey().Length == 0)
                    return 4;

                try
                {
                    pub = new Publish();
                    pub.GacInstall(assemblyPath);
                }
                catch (System.Security.SecurityException)
                {
                    // Only security exceptions map to code 1 on install; any other failure from
                    // GacInstall propagates out of Main.
                    return 1;
                }

                return 0;
            }
            else if (option.Equals("UNGAC"))
            {
                try
                {
                    pub = new Publish();
                    pub.GacRemove(assemblyPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error:");
                    Console.WriteLine(ex.Message);
                    return 1;
                }

                return 0;
            }

            // Any action other than the exact, case-sensitive strings "GAC" or "UNGAC" ends here
            // with exit code 5.
            return 5;
        }
    }
}
