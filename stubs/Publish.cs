// Stand-in for the .NET Framework's System.EnterpriseServices.Internal.Publish, whose GAC
// methods Mono leaves unimplemented: it hands the work on to Mono's gacutil.
using System.Diagnostics;
using System.Reflection;

namespace System.EnterpriseServices.Internal
{
    public class Publish
    {
        public void GacInstall(string AssemblyPath)
        {
            Gacutil("-i \"" + AssemblyPath + "\"");
        }

        public void GacRemove(string AssemblyPath)
        {
            Gacutil("-u \"" + AssemblyName.GetAssemblyName(AssemblyPath).FullName + "\"");
        }

        static void Gacutil(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("gacutil", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process gacutil = Process.Start(info))
            {
                string output = gacutil.StandardOutput.ReadToEnd();
                gacutil.WaitForExit();
                if (gacutil.ExitCode != 0)
                    throw new Exception(output.Trim());
            }
        }
    }
}
