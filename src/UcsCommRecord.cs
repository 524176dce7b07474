/*
 * Defines three record types that derive from UcsCommRecord and each carry one settable text
 * message, so console, verbose and warning text can be told apart by type alone.
 */
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets {
// Message classes for internal communication
    class UcsConsoleRecord : UcsCommRecord {

        public string Message { get; set; }

        public UcsConsoleRecord(string message)
            : base() {
            this.Message = message;
        }
    }

    /// <summary>
    /// Same shape as the console record; only the type marks the text as verbose.
    /// </summary>
    class UcsVerboseRecord : UcsCommRecord {
        public string Message { get; set; }

        public UcsVerboseRecord(string message)
            : base() {
            this.Message = message;
        }
    }

    class UcsWarningRecord : UcsCommRecord {
        public string Message { get; set; }

        public UcsWarningRecord(string message)
            : base() {
            this.Message = message;
        }
    }
}
