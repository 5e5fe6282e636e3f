// Example: does installutil's part of an uninstall, which Mono's installutil does not (it calls
// Install even for /u). It loads CustomInstall.dll by the Windows-style path an installer host
// gives (folder + "\CustomInstall.dll"; run with MONO_IOMAP=all) and calls Uninstall.
namespace UninstallExample
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.Reflection;

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono UninstallExample.exe <install folder>");
                return 2;
            }
            Assembly assembly = Assembly.LoadFrom(args[0].TrimEnd('/', '\\') + "\\CustomInstall.dll");
            Installer installer = (Installer)assembly.CreateInstance("CustomInstall.CustomInstall");
            installer.Uninstall(new Hashtable());
            Console.WriteLine("uninstalled: " + args[0]);
            return 0;
        }
    }
}
