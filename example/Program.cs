// Does the EMR host's part for each job of ContagionInterface: sets the current patient, builds
// the pad and the save arguments, and calls the module's own classes.
using System;
using System.IO;
using ELBEREX.ContagionInterface;
using ELBEREX.EMREdit;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.ContagionExample
{
    internal static class Program
    {
        /// <summary>
        /// Each usage line lists its arguments in the order Main reads them, starting at args[1],
        /// so a change of order here must match the indexes below.
        /// </summary>
        private const string Usage =
            "usage:\n" +
            "  commit <monitorCode> <fileNo> <patientId> <visitId> <inpNo> [field=text ...]\n" +
            "  cutcommit <monitorCode> <fileNo> <patientId> <visitId> <inpNo> [field=text ...]\n" +
            "  report <patientId> <visitId> <fileName> <patientName>\n" +
            "  export <patientId> <visitId> <inpNo> <patientName> <createDate> <fileName>";

        private static int Main(string[] args)
        {
            // With no arguments, command is "", which matches no branch and ends in the usage text
            // with exit code 2.
            string command = args.Length > 0 ? args[0] : "";
            bool ok;
            // Indexes 1 to 5 are required, hence at least 6 arguments; everything from args[6] on
            // is read as a field=text pair.
            if ((command == "commit" || command == "cutcommit") && args.Length >= 6)
            {
                UCEMRPad30 pad = new UCEMRPad30();
                for (int i = 6; i < args.Length; i++)
                {
                    int eq = args[i].IndexOf('=');
                    // eq <= 0 rejects both a missing '=' (IndexOf gives -1) and an empty field
                    // name ("=x" gives 0); an empty text, as in "name=", is allowed and sets the
                    // field to "".
                    if (eq <= 0)
                        return ShowUsage();
                    pad.SetFieldText(args[i].Substring(0, eq), args[i].Substring(eq + 1));
                }
                // The current patient is set before the hook runs; SaveHookTests expects the saved
                // row's INP_NO to come from it, e.g. "1002" after SetCurPatient("P2", 1, "1002").
                EmrSysPubVar.SetCurPatient(args[3], int.Parse(args[4]), args[5]);
                PadCommittingEventArgs e = new PadCommittingEventArgs();
                e.FileInfo = new EmrFileInfo { monitor_code = args[1], file_no = int.Parse(args[2]) };
                // "commit" runs ContagionCommit and "cutcommit" runs ContaiongCutMit; both are
                // called only through the host's IEmrPadCommit contract.
                IEmrPadCommit hook = command == "commit" ? (IEmrPadCommit)new ContagionCommit() : new ContaiongCutMit();
                ok = hook.OnCommitting(pad, e);
                Console.WriteLine(ok);
            }
            else if (command == "report" && args.Length >= 5)
            {
                ok = ContagionWSDAL.getAllData(args[1], int.Parse(args[2]), args[3], args[4]);
                Console.WriteLine(ok);
                Console.WriteLine("drop folder: " + CopyToDal.DropFolder);
            }
            else if (command == "export" && args.Length >= 7)
            {
                // Arguments go in the order patientId, visitId, inpNo, patientName, createDate,
                // fileName; ExportTests expects only forms of createDate's month to be exported.
                ok = ContagionDal.get_Mr_File_Index(args[1], int.Parse(args[2]), args[3], args[4], args[5], args[6]);
                Console.WriteLine(ok);
                // In ExportTests, input 1001 and 张三 for visit 1 is expected in the subfolder
                // 1001张三1, or XHL1001张三1 for a survey form.
                Console.WriteLine("drop folder: " + Path.Combine(CopyToDal.DropFolder, ContagionDal.strPatPath));
            }
            else
            {
                return ShowUsage();
            }
            // Exit codes: 0 when the call returned true, 1 when it returned false, 2 for usage
            // errors.
            return ok ? 0 : 1;
        }

        private static int ShowUsage()
        {
            Console.Error.WriteLine(Usage);
            return 2;
        }
    }
}
