/*
 * Loads a test program file into the editor's shared state. The file comes either from an
 * open-file dialog, when the argument is empty, or straight from the given path. The text is
 * parsed once by TestProgramService, and three checks can reject the file with a message before
 * anything is changed. An accepted file has its fixture, custom text, external source and header
 * options copied into GlobalVariableService, its schematic handed to the schematic editor, and
 * every test and error-colour list rebuilt. Conflict, fixture and node checks then run; these only
 * warn and never undo the load. Both branches run the same steps and differ in where the path
 * comes from and in how fixtureOk is set when no listing has content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Model.Enums;
using Model.TestProgram;
using SchematicDefinition;
using static SchematicDraw.MasterCanvas;
using Service;
using BranoRex.Properties;
using BranoRex.Schematics;
using BranoRex.Schematics.Setup;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// An empty args opens the dialog; any other value, null included, is used directly as a
        /// file path. Nothing is returned: the results show up in GlobalVariableService, the form
        /// title, PartName, the Save menus, _bOpen and the message boxes shown on the way.
        /// </summary>
        private void OpenTheFile(string args)
        {
            if (args == "")
            {
                // The file name is cleared so the dialog does not suggest the last opened file,
                // and the filter limits the list to .atp files.
                openFileDialog.FileName = "";
                openFileDialog.Filter = "ATP Files|*.atp";
                // Any result other than OK, such as Cancel, leaves every shared setting, the title
                // and the menus exactly as they were.
                var result = openFileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {


                    // This helper is only used further down, to store the external source
                    // definition when the file names a source type.
                    CreateXMLFile xml = new CreateXMLFile();

                    // The whole file is read into one string. The same text is later stored
                    // unchanged as FileOutput, so the parsed content and the kept text always
                    // match.
                    var testprogram = File.ReadAllText(openFileDialog.FileName);
                    // The file is parsed once here, and every later step reads its fields from
                    // this object rather than from the raw text.
                    var testprogramserv = new TestProgramService(testprogram);


                    // The three rejection checks run in this order, and the first that returns
                    // true shows its message and ends the load. Nothing has been assigned yet at
                    // this point, so a rejected file changes no shared state, title or menu.
                    if (CheckIfExist_ACRT_DCRT_ACVB_DCVB(testprogramserv))
                    {
                        MessageBox.Show("Test does not exist anymore. (DCRT, ACRT, DCVB, ACVB)", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (CheckHiddenTest(testprogramserv))
                    {
                        MessageBox.Show("Could not load this program because there are hidden tests.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        var nameSTRXorWATX = string.Empty;
                        // The out parameter receives a name, but only the boolean result decides
                        // whether loading stops here.
                        if (CheckIfThereIsSTRXorWATX(testprogramserv, out nameSTRXorWATX))
                        {
                            MessageBox.Show("The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // A file without a fixture element keeps whatever FixtureId the
                            // previous program left. The fixture check further down warns when a
                            // listing has tests but there is no fixture value.
                            if (testprogramserv.Fixture != null)
                            {

                                GlobalVariableService.ProgramOption.FixtureId = testprogramserv.Fixture.Value;
                            }

                            // Values and DisplayTextOnAT are copied into the existing
                            // CustomTextOption object rather than replacing it. When the element
                            // is missing, the previous program's custom text stays in place.
                            if (testprogramserv.CustomTextOption != null)
                            {
                                GlobalVariableService.ProgramOption.CustomTextOption.Values = testprogramserv.CustomTextOption.Values;
                                GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT = testprogramserv.CustomTextOption.DisplayTextOnAT;
                            }

                            // This flag is reset on every accepted load so a transformer setting
                            // from an earlier file cannot carry over. Only the transformer branch
                            // below sets it back to true.
                            GlobalVariableService.ChangeLimitSTRX_WATX = false;

                            // external source
                            if (testprogramserv.ExternalSource != null)
                            {

                                // All nine external source fields are copied first because the
                                // gain calculation and the XML store below read them back from
                                // GlobalVariableService, not from the parsed file.
                                GlobalVariableService.ExternalSource.SourceType = testprogramserv.ExternalSource.SourceType;
                                GlobalVariableService.ExternalSource.Type = testprogramserv.ExternalSource.Type;//Amplifier == "1", "Transformer == "2" or Differential = "3"
                                GlobalVariableService.ExternalSource.AmplifierVoltageGain = testprogramserv.ExternalSource.AmplifierVoltageGain; //If Amplifier == 1 Manual Trim - If Transformer = 2 Sencond/Prim Voltage - If Differential = 3 "None"
                                GlobalVariableService.ExternalSource.TransformerPrimary = testprogramserv.ExternalSource.TransformerPrimary;
                                GlobalVariableService.ExternalSource.TransformerSecondary = testprogramserv.ExternalSource.TransformerSecondary;
                                GlobalVariableService.ExternalSource.ManualTrimTolerance = testprogramserv.ExternalSource.ManualTrimTolerance;
                                GlobalVariableService.ExternalSource.CurrentTransformer = testprogramserv.ExternalSource.CurrentTransformer;
                                GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio = testprogramserv.ExternalSource.CurrentTransformerTurnsRatio;
                                GlobalVariableService.ExternalSource.AmplifierDCCoupled = testprogramserv.ExternalSource.AmplifierDCCoupled;

                                // VoltageGain is derived from Type. A Type other than the three
                                // handled codes leaves VoltageGain at whatever an earlier load
                                // set.
                                if (GlobalVariableService.ExternalSource.Type == "1")
                                {
                                    GlobalVariableService.ExternalSource.VoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain;
                                }
                                else if (GlobalVariableService.ExternalSource.Type == "2")
                                {
                                    // The gain is secondary divided by primary. For example,
                                    // primary "230" and secondary "115" give 0.5, stored as the
                                    // string "0.5". Both conversions follow the current culture.
                                    // Because the division is done in double, a primary of zero
                                    // yields an infinite or NaN ratio instead of an exception.
                                    double prim = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerPrimary);
                                    double sec = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerSecondary);
                                    double newsvalue = sec / prim;
                                    var voltage_gain = Convert.ToString(newsvalue);
                                    GlobalVariableService.ExternalSource.VoltageGain = voltage_gain;
                                    // Only the transformer method sets this flag for the loaded
                                    // program; the amplifier and differential cases leave it
                                    // false.
                                    GlobalVariableService.ChangeLimitSTRX_WATX = true;
                                }
                                else if (GlobalVariableService.ExternalSource.Type == "3")
                                {
                                    GlobalVariableService.ExternalSource.VoltageGain = "0";
                                }


                                // A null or empty source type skips the store entirely, so no
                                // definition without a name is ever written.
                                if (GlobalVariableService.ExternalSource.SourceType != null &&
                                    GlobalVariableService.ExternalSource.SourceType != "")
                                {
                                    // This works as an upsert keyed on the source type: an
                                    // existing entry is edited, otherwise a new one is saved. Both
                                    // calls pass the same seven values, so ManualTrimTolerance and
                                    // CurrentTransformer are not part of the stored record.
                                    var result1 = xml.CheckIfExistSourceType(GlobalVariableService.ExternalSource.SourceType);

                                    if (result1)
                                    {
                                        xml.Edit(GlobalVariableService.ExternalSource.SourceType, GlobalVariableService.ExternalSource.Type, GlobalVariableService.ExternalSource.AmplifierVoltageGain, GlobalVariableService.ExternalSource.TransformerPrimary, GlobalVariableService.ExternalSource.TransformerSecondary, GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio, GlobalVariableService.ExternalSource.AmplifierDCCoupled);

                                    }
                                    else
                                    {
                                        xml.Save(GlobalVariableService.ExternalSource.SourceType, GlobalVariableService.ExternalSource.Type, GlobalVariableService.ExternalSource.AmplifierVoltageGain, GlobalVariableService.ExternalSource.TransformerPrimary, GlobalVariableService.ExternalSource.TransformerSecondary, GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio, GlobalVariableService.ExternalSource.AmplifierDCCoupled);


                                    }

                                }
                            }

                            // i counts the header characters already read and picks the option the
                            // current character sets. It is never reset inside the loop, so it
                            // always equals position.
                            int i = 0;

                            // value is declared outside the loop so it carries over between
                            // characters. Only '0' and '1' change it, so a '3', 'D', 'F', '2' or
                            // any other character leaves the previous character's boolean in
                            // place. For example, a '3' at position 5 sets DateAndTimeOnReports to
                            // whatever position 4 produced.
                            var value = false;

                            if (testprogramserv.Header != null)
                            {
                                // Each character of the header string is one option, and its
                                // position selects which option it sets.
                                var headerString = testprogramserv.Header.Value;

                                for (int position = 0; position < headerString.Length; position++)
                                {
                                    var headerChar = headerString[position];

                                    // Both enums are reset to Off for every character, so, unlike
                                    // value, they never inherit anything from an earlier position.
                                    EnumResultsPrinting resultsPrint = EnumResultsPrinting.Off;
                                    EnumKelvinPreCheckUp enumKelvinPreCheck = EnumKelvinPreCheckUp.Off;
                                    // For example, at position 4 a '1' gives ResultsPrinting LOG,
                                    // a '3' gives GLP, and '0', '2' or any other character gives
                                    // Off. At position 13, 'D' gives DIAGNOSTICS, 'F' gives FULL,
                                    // and anything else gives Off. A '2' or an unknown character
                                    // changes neither the enums nor value.
                                    switch (headerChar)
                                    {
                                        case '0':
                                            value = false;
                                            resultsPrint = EnumResultsPrinting.Off;
                                            enumKelvinPreCheck = EnumKelvinPreCheckUp.Off;
                                            break;
                                        case '1':
                                            value = true;
                                            resultsPrint = EnumResultsPrinting.LOG;
                                            break;
                                        case '3':
                                            resultsPrint = EnumResultsPrinting.GLP;
                                            break;
                                        case 'D':
                                            enumKelvinPreCheck = EnumKelvinPreCheckUp.DIAGNOSTICS;
                                            break;
                                        case 'F':
                                            enumKelvinPreCheck = EnumKelvinPreCheckUp.FULL;
                                            break;
                                        case '2':
                                            break;
                                    }

                                    // The AQL text is parsed again on each pass through the loop,
                                    // but its results are applied only at position 8. Both flags
                                    // default to false when AqlValue is null or empty.
                                    var aqlvalue = false;
                                    var percentvalue = false;
                                    string[] words = { };
                                    if (testprogramserv.Header.AqlValue != null && testprogramserv.Header.AqlValue != "")
                                    {
                                        // At least four comma-separated fields are expected:
                                        // indexes 0 and 2 are enable flags, where "0" means off
                                        // and anything else means on, and indexes 1 and 3 hold the
                                        // counts read below. For example, "1,50,0,2.5 " is trimmed
                                        // and split into four fields, giving the number enabled,
                                        // 50 parts, the percent disabled and 2.5 percent.
                                        words = testprogramserv.Header.AqlValue.TrimEnd().Split(',');
                                        if (words[0] == "0") { aqlvalue = false; } else { aqlvalue = true; }
                                        if (words[2] == "0") { percentvalue = false; } else { percentvalue = true; }
                                    }


                                    // The position map works like this: positions 0 to 3, 5 to 7
                                    // and 11 take the carried boolean, position 4 takes the
                                    // printing enum, position 8 drives AQL and position 13 takes
                                    // the Kelvin enum. Positions 9, 10, 12 and anything past 13
                                    // are read but not applied.
                                    switch (i)
                                    {
                                        case 0:
                                            GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering = value;
                                            break;
                                        case 1:
                                            GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering = value;
                                            break;
                                        case 2:
                                            GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering = value;
                                            break;
                                        case 3:
                                            GlobalVariableService.ProgramOption.HeaderOption.StopOnFail = value;
                                            break;
                                        case 4:
                                            GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting = resultsPrint;
                                            break;
                                        case 5:
                                            GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports = value;
                                            break;
                                        case 6:
                                            GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = value;
                                            break;
                                        case 7:
                                            GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer = value;
                                            break;
                                        case 8: //AQL Features - Enable : AQL-number,AQL-number-enable,AQL-percent,AQL-percent-enable       
                                            // The AQL details are applied only when the position-8
                                            // flag is true. When it is false, NumberPartsEnable,
                                            // both counts and PercentPartsEnable keep the values
                                            // an earlier program left.
                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable = value;
                                            if (GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable)
                                            {
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable = aqlvalue;
                                                // Split always returns at least one element, so this
                                                // test is false only when AqlValue was null or empty
                                                // and words stayed the empty array.
                                                if (words.Length > 0)
                                                {
                                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts = Convert.ToInt32(words[1]);
                                                    // The percent is read as a double and then rounded
                                                    // to a whole number with Math.Round's default
                                                    // to-even rule, so "2.5" becomes 2 and "3.5" becomes
                                                    // 4. The count at index 1 must already be an integer
                                                    // string, or Convert.ToInt32 throws.
                                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts = Convert.ToInt32(Math.Round(Convert.ToDouble(words[3]), 0));
                                                }

                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable = percentvalue;
                                            }
                                            break;
                                        case 9:
                                            //Model Settings - Auto Sequence                               
                                            break;
                                        case 10:
                                            //Model Settings - Process Control                               
                                            break;
                                        case 11:
                                            GlobalVariableService.ProgramOption.HeaderOption.ALCError = value;
                                            break;
                                        case 13:
                                            GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = enumKelvinPreCheck;
                                            break;
                                    }
                                    // i is advanced last so the switch above always sees the index
                                    // of the character just read.
                                    ++i;
                                }
                            }

                            // The audit interval is read here, before the audit listing itself is
                            // parsed below. Without the element, the previous program's interval
                            // stays.
                            if (testprogramserv.ListingAudit != null)
                            {
                                GlobalVariableService.ProgramOption.RunAuditTestEvery = Convert.ToInt32(testprogramserv.ListingAudit.RunAuditTest);
                            }

                            // The unmodified file text is kept as the program's current output.
                            GlobalVariableService.FileOutput = testprogram;

                            // This stores the full path of the file just read, as chosen in the
                            // dialog.
                            GlobalVariableService.Saved.Fullpath = openFileDialog.FileName;


                            // The existing schematic editor is shown, or a new one opened, and the
                            // parsed schematic is handed to it before any test listing is loaded.
                            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                            mSchemaEditor.Action(Tool.Schematic, testprogramserv.Schematic);


                            // An empty part name is written back as "UNTITLED" on the parsed
                            // object, so the window title and PartName agree. If the Part element
                            // is missing, the previous title and PartName are left unchanged.
                            if (testprogramserv.Part != null)
                            {
                                if (testprogramserv.Part.Value == "")
                                {
                                    testprogramserv.Part.Value = "UNTITLED";
                                    Text = testprogramserv.Part.Value + " - Mellato Test Program Editor";
                                }
                                else
                                {
                                    Text = testprogramserv.Part.Value + " - Mellato Test Program Editor";
                                }
                                PartName = testprogramserv.Part.Value;
                            }
                            // This is called after the schematic is handed over and before the
                            // listings are read, so the per-listing ACIF checks below run after
                            // it.
                            InitTerminalXandHighVoltage();
                            // hasGeneral, hasAudit and hasDiagnostic record whether each listing
                            // element carries a value; together they decide which fixture warning
                            // appears further down.
                            bool hasGeneral = false;


                            // Each listing follows one pattern. If the element exists, its Value
                            // is converted even when null, and the resulting list goes to its own
                            // CheckACIFDC variant. If the element is absent, an empty list
                            // replaces the old one so no tests from a previous program remain.
                            if (testprogramserv.ListingGeneral != null)
                            {
                                if (testprogramserv.ListingGeneral.Value != null)
                                {
                                    hasGeneral = true;
                                }

                                // The list is built even when Value is null, so only hasGeneral
                                // tells an element with tests apart from an empty one.
                                GlobalVariableService.TestTakenListGeneral = testprogramserv.GetTestTakenListGeneral(testprogramserv.ListingGeneral.Value);

                                CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListGeneral = new List<TestTakenGeneral>();
                            }
                            bool hasAudit = false;
                            if (testprogramserv.ListingAudit != null)
                            {
                                if (testprogramserv.ListingAudit.Value != null)
                                {
                                    hasAudit = true;
                                }
                                // The audit listing follows the same pattern; its element also
                                // supplied RunAuditTest above.
                                GlobalVariableService.TestTakenListAudit = testprogramserv.GetTestTakenListAudit(testprogramserv.ListingAudit.Value);

                                CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListAudit = new List<TestTakenAudit>();
                            }

                            bool hasDiagnostic = false;
                            if (testprogramserv.ListingDiagnostic != null)
                            {
                                if (testprogramserv.ListingDiagnostic.Value != null)
                                {
                                    hasDiagnostic = true;
                                }
                                // The diagnostic listing follows the same pattern and is checked
                                // with CheckACIFDCDiag.
                                GlobalVariableService.TestTakenListDiagnostic = testprogramserv.GetTestTakenListDiagnostic(testprogramserv.ListingDiagnostic.Value);

                                CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListDiagnostic = new List<TestTakenDiagnostic>();
                            }
                            //true - TestProgam is ok
                            //False - TestProgam contains a high voltage test (either IR, HPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which
                            //node equal DC1000 or AC Interface
                            bool noConflict = true;
                            // This runs only after all three per-listing checks. A true result is
                            // just a warning: loading continues, and noConflict records the result
                            // for the closing summary.
                            if (CheckACIFDC())
                            {
                                MessageBox.Show("This test program contains a high voltage test (either IR,\r\nHPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a\r\nnode that is also used on a DC1000 or AC Interface (X) test.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                noConflict = false;
                            }


                            // The three error-colour lists follow the listing pattern but have no
                            // ACIF check; a missing element yields an empty list.
                            if (testprogramserv.ListingGenErrorColorcode != null)
                            {
                                GlobalVariableService.TestTakenListGenErrorColorCode = testprogramserv.GetTestTakenListGenErrorCode(testprogramserv.ListingGenErrorColorcode.Value);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
                            }

                            if (testprogramserv.ListingAudErrorColorcode != null)
                            {
                                GlobalVariableService.TestTakenListAudErrorColorCode = testprogramserv.GetTestTakenListAudErrorCode(testprogramserv.ListingAudErrorColorcode.Value);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
                            }

                            if (testprogramserv.ListingDiagErrorColorcode != null)
                            {
                                GlobalVariableService.TestTakenListDiagErrorColorCode = testprogramserv.GetTestTakenListDiagErrorCode(testprogramserv.ListingDiagErrorColorcode.Value);
                            }
                            else
                            {
                                GlobalVariableService.TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
                            }

                            // fixtureOk starts true. It becomes false when some listing has
                            // content but the fixture or its value is null, and also when no
                            // listing has content at all. Each case shows its own warning.
                            bool fixtureOk = true;
                            if (hasGeneral || hasAudit || hasDiagnostic)
                            {
                                if (testprogramserv.Fixture == null || testprogramserv.Fixture.Value == null)
                                {
                                    fixtureOk = false;
                                    MessageBox.Show(Resources.FixtureNameUnspecified, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                fixtureOk = false;
                                MessageBox.Show(Resources.NoTestProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            // These steps run whatever the warnings above said: the program counts
                            // as saved, Save and Save As are enabled, and _bOpen marks a program
                            // as open.
                            GlobalVariableService.Saved.IsSaved = true;
                            mnuPartSave.Enabled = true;
                            mnuPartSaveAs.Enabled = true;
                            _bOpen = true;

                            //TerninalNode Process
                            foreach (var schematicNode in GlobalVariableService.Schematic.Nodes)
                            {
                                // Every node is compared with every node, itself included, so
                                // within a group of same-named nodes a non-zero Node number
                                // spreads to all of them. For example, two entries named A holding
                                // 5 and 0 both end up as 5. With 5 and 7, the first outer pass
                                // sets both to 5, so the earlier entry's number wins. The work
                                // grows with the square of the node count.
                                for (int index = 0; index < GlobalVariableService.Schematic.Nodes.Length; index++)
                                {

                                    if (GlobalVariableService.Schematic.Nodes[index].Name == schematicNode.Name)
                                    {
                                        // A non-zero number is pushed to the matching entry; when
                                        // this node's number is zero, the else branch pulls a
                                        // non-zero number back from the match instead.
                                        if (schematicNode.Node != 0)
                                        {
                                            GlobalVariableService.Schematic.Nodes[index].Node = schematicNode.Node;
                                        }
                                        //DICM programs don't have Nodes to Terminal
                                        //so, we're taking the value from schematica
                                        else if (GlobalVariableService.Schematic.Nodes[index].Node != 0)
                                        {
                                            schematicNode.Node = GlobalVariableService.Schematic.Nodes[index].Node;
                                        }
                                    }
                                }
                            }



                            // This is called only after the node numbers have been aligned above.
                            mfrmTestProgram.Init();
                            bool nodesConnected = true;
                            // CheckNodeConnected runs after Init. A false result shows a warning
                            // and is recorded, but does not stop the load.
                            if (!CheckNodeConnected())
                            {
                                MessageBox.Show(Resources.Terminations, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                nodesConnected = false;
                            }

                            // One closing warning appears when any of the three results failed:
                            // the fixture test, the node connection or the high-voltage conflict.
                            // When all three pass, nothing more is shown.
                            if (!(fixtureOk && nodesConnected != false) || noConflict == false)
                            {
                                MessageBox.Show(Resources.TestProgHasLoaded, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }

                }
            }
            else
            {
                // This branch runs the same steps as the dialog branch, with args used directly as
                // the path. File.ReadAllText throws for a missing or unreadable path, and the
                // exception leaves this method before any shared state is changed.
                CreateXMLFile xml = new CreateXMLFile();

                var testprogram = File.ReadAllText(args);
                var testprogramserv = new TestProgramService(testprogram);


                // As in the dialog branch, the first check that returns true ends the load with
                // its message and changes nothing.
                if (CheckIfExist_ACRT_DCRT_ACVB_DCVB(testprogramserv))
                {
                    MessageBox.Show("Test does not exist anymore. (DCRT, ACRT, DCVB, ACVB)", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (CheckHiddenTest(testprogramserv))
                {
                    MessageBox.Show("Could not load this program because there are hidden tests.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    var nameSTRXorWATX = string.Empty;
                    if (CheckIfThereIsSTRXorWATX(testprogramserv, out nameSTRXorWATX))
                    {
                        MessageBox.Show("The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Fixture and custom text are copied only when present; otherwise the
                        // earlier values are kept.
                        if (testprogramserv.Fixture != null)
                        {
                            GlobalVariableService.ProgramOption.FixtureId = testprogramserv.Fixture.Value;
                        }

                        if (testprogramserv.CustomTextOption != null)
                        {
                            GlobalVariableService.ProgramOption.CustomTextOption.Values = testprogramserv.CustomTextOption.Values;
                            GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT = testprogramserv.CustomTextOption.DisplayTextOnAT;
                        }

                        // This flag is cleared here too, so a transformer setting from a previous
                        // file does not survive.
                        GlobalVariableService.ChangeLimitSTRX_WATX = false;

                        // external source
                        if (testprogramserv.ExternalSource != null)
                        {
                            // All nine fields are copied before they are read back for the gain
                            // and the XML store.
                            GlobalVariableService.ExternalSource.SourceType = testprogramserv.ExternalSource.SourceType;
                            GlobalVariableService.ExternalSource.Type = testprogramserv.ExternalSource.Type;//Amplifier == "1", "Transformer == "2" or Differential = "3"
                            GlobalVariableService.ExternalSource.AmplifierVoltageGain = testprogramserv.ExternalSource.AmplifierVoltageGain;
                            GlobalVariableService.ExternalSource.TransformerPrimary = testprogramserv.ExternalSource.TransformerPrimary;
                            GlobalVariableService.ExternalSource.TransformerSecondary = testprogramserv.ExternalSource.TransformerSecondary;
                            GlobalVariableService.ExternalSource.ManualTrimTolerance = testprogramserv.ExternalSource.ManualTrimTolerance;
                            GlobalVariableService.ExternalSource.CurrentTransformer = testprogramserv.ExternalSource.CurrentTransformer;
                            GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio = testprogramserv.ExternalSource.CurrentTransformerTurnsRatio;
                            GlobalVariableService.ExternalSource.AmplifierDCCoupled = testprogramserv.ExternalSource.AmplifierDCCoupled;

                            // Amplifier copies the gain, transformer computes secondary divided by
                            // primary, and differential stores "0". Any other Type leaves
                            // VoltageGain unchanged.
                            if (GlobalVariableService.ExternalSource.Type == "1")
                            {
                                GlobalVariableService.ExternalSource.VoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain;
                            }
                            else if (GlobalVariableService.ExternalSource.Type == "2")
                            {
                                // For example, primary 400 and secondary 100 give "0.25". The flag
                                // below is raised only in this case.
                                double prim = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerPrimary);
                                double sec = Convert.ToDouble(GlobalVariableService.ExternalSource.TransformerSecondary);
                                double newsvalue = sec / prim;
                                var voltage_gain = Convert.ToString(newsvalue);
                                GlobalVariableService.ExternalSource.VoltageGain = voltage_gain;
                                GlobalVariableService.ChangeLimitSTRX_WATX = true;
                            }
                            else if (GlobalVariableService.ExternalSource.Type == "3")
                            {
                                GlobalVariableService.ExternalSource.VoltageGain = "0";
                            }

                            // The definition is stored only for a non-empty source type: it is
                            // edited if it already exists and saved as new otherwise, with the
                            // same seven values.
                            if (GlobalVariableService.ExternalSource.SourceType != null &&
                                GlobalVariableService.ExternalSource.SourceType != "")
                            {
                                var result1 = xml.CheckIfExistSourceType(GlobalVariableService.ExternalSource.SourceType);

                                if (result1)
                                {
                                    xml.Edit(GlobalVariableService.ExternalSource.SourceType, GlobalVariableService.ExternalSource.Type, GlobalVariableService.ExternalSource.AmplifierVoltageGain, GlobalVariableService.ExternalSource.TransformerPrimary, GlobalVariableService.ExternalSource.TransformerSecondary, GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio, GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                }
                                else
                                {
                                    xml.Save(GlobalVariableService.ExternalSource.SourceType, GlobalVariableService.ExternalSource.Type, GlobalVariableService.ExternalSource.AmplifierVoltageGain, GlobalVariableService.ExternalSource.TransformerPrimary, GlobalVariableService.ExternalSource.TransformerSecondary, GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio, GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                                }
                            }
                        }

                        // i tracks the header position for the option switch below and matches
                        // position on every pass.
                        int i = 0;

                        // value carries over between characters; only '0' and '1' change it.
                        var value = false;

                        if (testprogramserv.Header != null)
                        {
                            var headerString = testprogramserv.Header.Value;

                            for (int position = 0; position < headerString.Length; position++)
                            {
                                var headerChar = headerString[position];

                                // Both enums are reset per character, so the printing and Kelvin
                                // settings come only from the character at their own position.
                                EnumResultsPrinting resultsPrint = EnumResultsPrinting.Off;
                                EnumKelvinPreCheckUp enumKelvinPreCheck = EnumKelvinPreCheckUp.Off;
                                // For example, a header starting "1011" sets OperatorNumbering
                                // true, BatchNumbering false, SerialNumbering true and StopOnFail
                                // true from positions 0 to 3.
                                switch (headerChar)
                                {
                                    case '0':
                                        value = false;
                                        resultsPrint = EnumResultsPrinting.Off;
                                        enumKelvinPreCheck = EnumKelvinPreCheckUp.Off;
                                        break;
                                    case '1':
                                        value = true;
                                        resultsPrint = EnumResultsPrinting.LOG;
                                        break;
                                    case '3':
                                        resultsPrint = EnumResultsPrinting.GLP;
                                        break;
                                    case 'D':
                                        enumKelvinPreCheck = EnumKelvinPreCheckUp.DIAGNOSTICS;
                                        break;
                                    case 'F':
                                        enumKelvinPreCheck = EnumKelvinPreCheckUp.FULL;
                                        break;
                                    case '2':
                                        break;
                                }

                                var aqlvalue = false;
                                var percentvalue = false;
                                // words stays empty and both flags stay false when AqlValue is
                                // null or empty; otherwise four comma-separated fields are
                                // expected.
                                string[] words = { };
                                if (testprogramserv.Header.AqlValue != null && testprogramserv.Header.AqlValue != "")
                                {
                                    words = testprogramserv.Header.AqlValue.TrimEnd().Split(',');
                                    if (words[0] == "0") { aqlvalue = false; } else { aqlvalue = true; }
                                    if (words[2] == "0") { percentvalue = false; } else { percentvalue = true; }
                                }

                                // This uses the same position map as the dialog branch; positions
                                // 9, 10, 12 and beyond 13 are not applied.
                                switch (i)
                                {
                                    case 0:
                                        GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering = value;
                                        break;
                                    case 1:
                                        GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering = value;
                                        break;
                                    case 2:
                                        GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering = value;
                                        break;
                                    case 3:
                                        GlobalVariableService.ProgramOption.HeaderOption.StopOnFail = value;
                                        break;
                                    case 4:
                                        GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting = resultsPrint;
                                        break;
                                    case 5:
                                        GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports = value;
                                        break;
                                    case 6:
                                        GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = value;
                                        break;
                                    case 7:
                                        GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer = value;
                                        break;
                                    case 8: //AQL Features - Enable : AQL-number,AQL-number-enable,AQL-percent,AQL-percent-enable
                                        // The counts and enable flags change only when the
                                        // position-8 flag is true.
                                        GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable = value;
                                        if (GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable)
                                        {
                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable = aqlvalue;
                                            if (words.Length > 0)
                                            {
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts = Convert.ToInt32(words[1]);
                                                // Under to-even rounding, "7.5" becomes 8 and "6.5"
                                                // becomes 6.
                                                GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts = Convert.ToInt32(Math.Round(Convert.ToDouble(words[3]), 0));
                                            }

                                            GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable = percentvalue;
                                        }
                                        break;
                                    case 9:
                                        //Model Settings - Auto Sequence
                                        break;
                                    case 10:
                                        //Model Settings - Process Control
                                        break;
                                    case 11:
                                        GlobalVariableService.ProgramOption.HeaderOption.ALCError = value;
                                        break;
                                    case 13:
                                        GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = enumKelvinPreCheck;
                                        break;
                                }
                                // i is advanced after the switch so each pass uses the index of
                                // the current character.
                                ++i;
                            }
                        }

                        if (testprogramserv.ListingAudit != null)
                        {
                            // The audit interval is set before the audit tests are parsed below.
                            GlobalVariableService.ProgramOption.RunAuditTestEvery = Convert.ToInt32(testprogramserv.ListingAudit.RunAuditTest);
                        }

                        // The raw text and the path are stored only after all header options have
                        // been applied.
                        GlobalVariableService.FileOutput = testprogram;

                        GlobalVariableService.Saved.Fullpath = args;

                        // The schematic editor receives the parsed schematic before any listing is
                        // converted.
                        mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                        mSchemaEditor.Action(Tool.Schematic, testprogramserv.Schematic);

                        // An empty name becomes UNTITLED on the parsed object; a missing Part
                        // keeps the previous title and PartName.
                        if (testprogramserv.Part != null)
                        {
                            if (testprogramserv.Part.Value == "")
                            {
                                testprogramserv.Part.Value = "UNTITLED";
                                Text = testprogramserv.Part.Value + " - Mellato Test Program Editor";
                            }
                            else
                            {
                                Text = testprogramserv.Part.Value + " - Mellato Test Program Editor";
                            }
                            PartName = testprogramserv.Part.Value;
                        }
                        // As in the dialog branch, this runs between the schematic hand-over and
                        // the listing checks.
                        InitTerminalXandHighVoltage();
                        bool hasGeneral = false;

                        // General listing: converted when the element exists, even with a null
                        // Value, and replaced by an empty list when absent.
                        if (testprogramserv.ListingGeneral != null)
                        {
                            if (testprogramserv.ListingGeneral.Value != null)
                            {
                                hasGeneral = true;
                            }

                            GlobalVariableService.TestTakenListGeneral = testprogramserv.GetTestTakenListGeneral(testprogramserv.ListingGeneral.Value);

                            CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListGeneral = new List<TestTakenGeneral>();
                        }
                        bool hasAudit = false;
                        // The audit listing follows the same pattern and is checked with
                        // CheckACIFDCAud.
                        if (testprogramserv.ListingAudit != null)
                        {
                            if (testprogramserv.ListingAudit.Value != null)
                            {
                                hasAudit = true;
                            }
                            GlobalVariableService.TestTakenListAudit = testprogramserv.GetTestTakenListAudit(testprogramserv.ListingAudit.Value);

                            CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListAudit = new List<TestTakenAudit>();
                        }

                        bool hasDiagnostic = false;
                        // The diagnostic listing follows the same pattern and is checked with
                        // CheckACIFDCDiag.
                        if (testprogramserv.ListingDiagnostic != null)
                        {
                            if (testprogramserv.ListingDiagnostic.Value != null)
                            {
                                hasDiagnostic = true;
                            }
                            GlobalVariableService.TestTakenListDiagnostic = testprogramserv.GetTestTakenListDiagnostic(testprogramserv.ListingDiagnostic.Value);

                            CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListDiagnostic = new List<TestTakenDiagnostic>();
                        }
                        //true - TestProgam is ok
                        //False - TestProgam contains a high voltage test (either IR, HPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which
                        //node equal DC1000 or AC Interface
                        bool noConflict = true;
                        // The conflict check runs after all three listings and only warns,
                        // recording the result in noConflict.
                        if (CheckACIFDC())
                        {
                            MessageBox.Show("This test program contains a high voltage test (either IR,\r\nHPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a\r\nnode that is also used on a DC1000 or AC Interface (X) test.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            noConflict = false;
                        }

                        // Error-colour lists are parsed when present and empty otherwise, with no
                        // conflict checks.
                        if (testprogramserv.ListingGenErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode = testprogramserv.GetTestTakenListGenErrorCode(testprogramserv.ListingGenErrorColorcode.Value);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode = new List<TestTakenGenErrorColorCode>();
                        }

                        if (testprogramserv.ListingAudErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode = testprogramserv.GetTestTakenListAudErrorCode(testprogramserv.ListingAudErrorColorcode.Value);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode = new List<TestTakenAudErrorColorCode>();
                        }

                        if (testprogramserv.ListingDiagErrorColorcode != null)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode = testprogramserv.GetTestTakenListDiagErrorCode(testprogramserv.ListingDiagErrorColorcode.Value);
                        }
                        else
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode = new List<TestTakenDiagErrorColorCode>();
                        }

                        // In this branch the no-listing case shows the NoTestProgram warning but
                        // leaves fixtureOk true. The closing warning here therefore depends only
                        // on a missing fixture with listings present, the node check and the
                        // conflict check.
                        bool fixtureOk = true;
                        if (hasGeneral || hasAudit || hasDiagnostic)
                        {
                            if (testprogramserv.Fixture == null || testprogramserv.Fixture.Value == null)
                            {
                                fixtureOk = false;
                                MessageBox.Show(Resources.FixtureNameUnspecified, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.NoTestProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // The program is marked saved and open, and both Save menus are enabled,
                        // regardless of the warnings shown.
                        GlobalVariableService.Saved.IsSaved = true;
                        mnuPartSave.Enabled = true;
                        mnuPartSaveAs.Enabled = true;
                        _bOpen = true;

                        //TerninalNode Process
                        foreach (var schematicNode in GlobalVariableService.Schematic.Nodes)
                        {
                            // The same all-pairs pass as above: non-zero node numbers spread
                            // across entries that share a name, with the earlier entry winning
                            // when two differ.
                            for (int index = 0; index < GlobalVariableService.Schematic.Nodes.Length; index++)
                            {
                                if (GlobalVariableService.Schematic.Nodes[index].Name == schematicNode.Name)
                                {
                                    if (schematicNode.Node != 0)
                                    {
                                        GlobalVariableService.Schematic.Nodes[index].Node = schematicNode.Node;
                                    }
                                    //DICM programs don't have Nodes to Terminal
                                    //so, we're taking the value from schematica
                                    else if (GlobalVariableService.Schematic.Nodes[index].Node != 0)
                                    {
                                        schematicNode.Node = GlobalVariableService.Schematic.Nodes[index].Node;
                                    }
                                }
                            }
                        }

                        // Init runs after node alignment, and the node connection check follows
                        // it.
                        mfrmTestProgram.Init();
                        bool nodesConnected = true;
                        if (!CheckNodeConnected())
                        {
                            MessageBox.Show(Resources.Terminations, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            nodesConnected = false;
                        }

                        // The closing warning appears when the fixture test, the node check or the
                        // conflict check failed.
                        if (!(fixtureOk && nodesConnected != false) || noConflict == false)
                        {
                            MessageBox.Show(Resources.TestProgHasLoaded, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }

    }
}
