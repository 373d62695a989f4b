// Stand-in for pkiUpdater.exe, the maker's updater program, which pkiStorage starts from its own
// folder (Resources.UPDATER_NAME) after Help > Check for Updates > Yes, with the program's name and
// the update address. It updates nothing: it appends what it was given to $PKIUPDATER_LOG (default
// pkiUpdater.log in the temporary folder).
using System;
using System.IO;

namespace pkiUpdater
{
    static class Program
    {
        static void Main(string[] args)
        {
            string log = Environment.GetEnvironmentVariable("PKIUPDATER_LOG");
            if (String.IsNullOrEmpty(log)) log = Path.Combine(Path.GetTempPath(), "pkiUpdater.log");
            File.AppendAllText(log, String.Join(" ", args) + Environment.NewLine);
        }
    }
}
