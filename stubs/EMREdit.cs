// Stands in for the EMR host program: its editor pad and the save hook contract through which
// the host loads ContagionCommit and ContaiongCutMit. Only the members this module calls.
using System;
using System.Collections.Generic;

namespace ELBEREX.EMREdit
{
    /// <summary>
    /// The editor pad: named fields with their texts. PadFindField positions on a field and
    /// PadGetFieldText reads the field found last.
    /// </summary>
    public class UCEMRPad30
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        private string current;

        /// <summary>How the host puts a field's text into the pad.</summary>
        public void SetFieldText(string fieldName, string text)
        {
            fields[fieldName] = text;
        }

        /// <summary>The position arguments of the host's pad are not used by this module's calls.</summary>
        public bool PadFindField(string fieldName, int start, int direction, bool select)
        {
            if (!fields.ContainsKey(fieldName))
                return false;
            current = fieldName;
            return true;
        }

        public string PadGetFieldText(int startPara, int startChar, int endPara, int endChar, bool withFormat)
        {
            return current == null ? "" : fields[current];
        }
    }

    /// <summary>The document being saved.</summary>
    public class EmrFileInfo
    {
        public string monitor_code;
        public int file_no;
    }

    public class PadCommittingEventArgs : EventArgs
    {
        public EmrFileInfo FileInfo { get; set; }
    }

    public class PadCommittedEventArgs : EventArgs
    {
    }

    /// <summary>A save hook: the host calls OnCommitting before it saves a note and OnCommitted after.</summary>
    public interface IEmrPadCommit
    {
        bool OnCommitting(UCEMRPad30 sender, PadCommittingEventArgs args);

        bool OnCommitted(UCEMRPad30 sender, PadCommittedEventArgs args);
    }
}
