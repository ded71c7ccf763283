/*
 * Holds process-wide state as static properties: program options, lists of tests taken with their
 * error color code lists, schematic state, the serial port used to talk to the tester, save state
 * and external source data. Because every member is static, all callers share one copy, and
 * nothing here locks. Initialize replaces most of this state with fresh empty instances. The
 * serial port, ShowAllTest and ChangeLimitSTRX_WATX are left untouched, so their values survive a
 * reset.
 */
using Model.ExternalSource;
using Model.ProgramOption;
using Model.TestProgram;
using SchematicDefinition;
using Schematic = SchematicDefinition.Schematic;
using System.Collections.Generic;
using System.IO.Ports;

namespace Service
{
    public class GlobalVariableService
    {
        public const int PaddingBetweenTerminalsOrMinMax = 75;
        public const string ColumnSeparator = "@@@";
        public static ProgramOption ProgramOption { get; set; } = new ProgramOption();
        public static List<TestTakenGeneral> TestTakenListGeneral { get; set; } = new();
        public static List<TestTakenAudit> TestTakenListAudit { get; set; } = new();
        public static List<TestTakenDiagnostic> TestTakenListDiagnostic { get; set; } = new();
        public static List<TestTakenGenErrorColorCode> TestTakenListGenErrorColorCode { get; set; } = new();
        public static List<TestTakenAudErrorColorCode> TestTakenListAudErrorColorCode { get; set; } = new();
        public static List<TestTakenDiagErrorColorCode> TestTakenListDiagErrorColorCode { get; set; } = new();
        public static string FileOutput { get; set; }
        public static Schematic Schematic { get; set; } = new Schematic();
        public static SchematicPart SchematicPartForDeletionOrRename { get; set; }
        /// <summary>
        /// The single port that frmMeasurementDialogue.Measure opens for each command; Initialize
        /// does not replace it, so its settings outlast a reset.
        /// </summary>
        public static SerialPort SetupCommunication { get; set; } = new SerialPort();
        public static bool IsDownloadProgramSuccessful { get; set; }
        public static Saved Saved { get; set; } = new Saved();
        public static ExternSource ExternalSource { get; set; } = new ExternSource();
        public static bool ShowAllTest { get; set; } = false;
        public static bool ChangeLimitSTRX_WATX { get; set; } = false;
        public static void Initialize()
        {
            ProgramOption = new ProgramOption();

            TestTakenListGeneral = new List<TestTakenGeneral>();
            TestTakenListAudit = new List<TestTakenAudit>();
            TestTakenListDiagnostic = new List<TestTakenDiagnostic>();

            TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
            TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
            TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();

            // Before the first Initialize call FileOutput is null; after it, it is an empty
            // string.
            FileOutput = "";

            Schematic = new Schematic();
            // Set to null rather than to a new part, so after a reset no part is marked for
            // deletion or rename.
            SchematicPartForDeletionOrRename = null;

            IsDownloadProgramSuccessful = false;
            Saved = new Saved();

            ExternalSource = new ExternSource();

        }
    }
    /// <summary>
    /// Pairs a file path with a saved flag; replacing the instance in Initialize returns both to
    /// null and false.
    /// </summary>
    public class Saved
    {
        public string Fullpath { get; set; }
        public bool IsSaved { get; set; }
    }
}
