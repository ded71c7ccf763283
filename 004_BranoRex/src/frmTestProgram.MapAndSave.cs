/*
 * Builds a test-program model from the shared state in GlobalVariableService and writes it to
 * disk, and refills the diagnostic list box. LoadTestTakenListDiagnostic pairs each diagnostic
 * test with a diagnostic error/colour record by its overall test number. For CTY tests it also
 * rebuilds the FileOutput text, which the listings read later. Map and Mapping turn the schematic,
 * header, test lists and error/colour lists into a TestProgramService; only Map stores the result
 * in _testProgramService. Save runs Map first and then writes GetTestProgramOutput either to the
 * stored path or to one picked in a dialog. CloseSaveReadOnly writes whatever _testProgramService
 * already holds.
 */
using AT5600ControlLibrary;
using System.Text;
using SchematicDefinition;
using Model.TestProgram;
using Service;
using Model.Enums;
using BranoRex.Properties;
using Service.TestOuput;
using Schematic = Model.TestProgram.Schematic;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Diagnostic tests are numbered after every general and audit test, so a record matches
        /// when its TestNumber equals General.Count + Audit.Count + i + 1. For example, with 3
        /// general and 2 audit tests, diagnostic entry i = 0 is test 6. A matched entry shows its
        /// error code and colour under its UI text. An entry with no match shows the UI text alone.
        /// </summary>
        private void LoadTestTakenListDiagnostic()
        {
            // Items can only be cleared or added once DataSource is null. This reset has to run
            // before either Clear path, or a bound list would reject the edits.
            // Items are changed on the UI thread. When called from a worker thread, the clear is
            // marshalled through Invoke, and Invoke waits until it is done.
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    lbxTestsTakenDiagnostic.DataSource = null;
                    lbxTestsTakenDiagnostic.Items.Clear();
                }));
            }
            else
            {
                lbxTestsTakenDiagnostic.DataSource = null;
                lbxTestsTakenDiagnostic.Items.Clear();
            }

            // When the diagnostic list is null, the box stays empty after the clear above.
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    // Exist stays false unless a record with the same number is found, and the
                    // blank code and colour strings are then never shown.
                    int TestNumber = 0;
                    string strHexColor = string.Empty, strErrorCode = string.Empty;
                    bool Exist = false;
                    // Every error/colour record is scanned for each diagnostic entry, so the work
                    // grows with entries times records.
                    for (int e = 0; e < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; e++)
                    {
                        // The value depends only on i and the two list counts. It is the same on
                        // every pass of this inner loop.
                        int TestNo = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + i + 1;
                        if (TestNo == GlobalVariableService.TestTakenListDiagErrorColorCode[e].TestNumber)
                        {
                            TestNumber = GlobalVariableService.TestTakenListDiagErrorColorCode[e].TestNumber;
                            strHexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[e].HexColor;
                            strErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[e].ErrorCode;
                            Exist = true;
                            // The break keeps the first record with a matching number, so a later
                            // duplicate number never takes effect.
                            break;
                        }
                    }
                    // tk is read inside the delegate below to build the list text.
                    var tk = GlobalVariableService.TestTakenListDiagnostic[i];

                    // Each entry is marshalled in its own Invoke call. Invoke runs the delegate to
                    // the end before returning, so the delegate still sees the current value of i.
                    if (InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            // A CTY entry gets its FileOutput rebuilt on every load. The text is
                            // "CTY", then the schematic output of the current terminal windings,
                            // then its parameter output, then ", **********". The string is
                            // written back into the shared list so that Map and Mapping pick it
                            // up.
                            if (GlobalVariableService.TestTakenListDiagnostic[i].EnmTestType == EnumTestType.CTY)
                            {
                                StringBuilder sb = new StringBuilder();
                                var ctyOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                                sb.Append("CTY");
                                sb.Append(ctyOutput);
                                sb.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListDiagnostic[i].Test.Parameter));
                                sb.Append(", **********");
                                GlobalVariableService.TestTakenListDiagnostic[i].FileOutput = sb.ToString();
                            }
                            if (Exist == true)
                            {
                                // The item text is the UI output, a tab and "Error Code: " with
                                // the code, a new line and tab with "Color: " and the hex value,
                                // then a blank line.
                                lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                            }
                            else
                            {
                                lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput);
                            }
                        }));
                    }
                    else
                    {
                        // Same steps as the Invoke branch, run directly because the caller is
                        // already on the UI thread.
                        if (GlobalVariableService.TestTakenListDiagnostic[i].EnmTestType == EnumTestType.CTY)
                        {
                            StringBuilder sb = new StringBuilder();
                            var ctyOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                            sb.Append("CTY");
                            sb.Append(ctyOutput);
                            sb.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListDiagnostic[i].Test.Parameter));
                            sb.Append(", **********");
                            GlobalVariableService.TestTakenListDiagnostic[i].FileOutput = sb.ToString();
                        }
                        if (Exist == true)
                        {
                            lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                        }
                        else
                        {
                            lbxTestsTakenDiagnostic.Items.Add(tk.UIOutput);
                        }
                    }
                }
            }
        }
        #region ================================= MAP =================================
        /// <summary>
        /// Builds the full model, stores it in _testProgramService and returns that same object.
        /// Save relies on this stored copy when it sets Part.Value and writes the file.
        /// </summary>
        public TestProgramService Map()
        {
            #region Schematic
            List<SchematicValue> values = new List<SchematicValue>();
            // The node pass does not depend on part, so it runs again for every part. For each
            // pair of schematic nodes with the same name, a non-zero number is copied onto a zero
            // one. When both are non-zero, the earlier number overwrites the later. For example,
            // "A" numbered 3 and then 5 ends up as 3 in both. Nodes numbered 0 and 5 both end up
            // as 5. The writes change the shared schematic itself, not a copy.
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                foreach (var node in GlobalVariableService.Schematic.Nodes)
                {
                    for (int i = 0; i < GlobalVariableService.Schematic.Nodes.Length; i++)
                    {
                        if (GlobalVariableService.Schematic.Nodes[i].Name == node.Name)
                        {
                            if (node.Node != 0)
                            {
                                GlobalVariableService.Schematic.Nodes[i].Node = node.Node;
                            }
                            else if (GlobalVariableService.Schematic.Nodes[i].Node != 0)
                            {
                                node.Node = GlobalVariableService.Schematic.Nodes[i].Node;
                            }
                        }
                    }
                }


                // One value is added per node of each part, in part order and then node order.
                // StartMarker is always 1. Core side P maps to PLATFORM and every other side maps
                // to CORE.
                foreach (var node in part.Nodes)
                {
                    values.Add(new SchematicValue()
                    {
                        StartMarker = 1,
                        PlatformSide = node.CoreSide == CoreSide.P ? EnumPlatformSide.PLATFORM : EnumPlatformSide.CORE,
                        PartNumber = node.PartNumber,
                        NodeName = node.Name,
                        NodeNumber = node.Node
                    });
                }
            }

            Schematic schematic = new Schematic
            {
                Values = values
            };
            #endregion Schematic

            #region Header
            Header header = new Header();
            // The header is taken from the program options' header settings through
            // _programOptionService.
            header = _programOptionService.GetHeader(GlobalVariableService.ProgramOption.HeaderOption);
            #endregion Header

            #region Listing
            // Each listing joins the FileOutput of its entries with AppendLine, so every entry
            // ends with a line break. A null list gives an empty string, and a null FileOutput
            // gives an empty line.
            StringBuilder lg_tests_taken = new StringBuilder();
            StringBuilder la_tests_taken = new StringBuilder();
            StringBuilder ld_tests_taken = new StringBuilder();

            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListGeneral)
                {
                    lg_tests_taken.AppendLine(item.FileOutput);
                }
            }

            if (GlobalVariableService.TestTakenListAudit != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListAudit)
                {
                    la_tests_taken.AppendLine(item.FileOutput);
                }
            }

            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListDiagnostic)
                {
                    ld_tests_taken.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * GENERAL TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder lg_colorCodes = new StringBuilder();
            // The three error/colour listings are joined the same way, from each record's own
            // FileOutput.
            if (GlobalVariableService.TestTakenListGenErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListGenErrorColorCode)
                {
                    lg_colorCodes.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * AUDIT TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder la_colorCodes = new StringBuilder();
            if (GlobalVariableService.TestTakenListAudErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListAudErrorColorCode)
                {
                    la_colorCodes.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * DIAGNOSTIC TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder ld_colorCodes = new StringBuilder();
            if (GlobalVariableService.TestTakenListDiagErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListDiagErrorColorCode)
                {
                    ld_colorCodes.AppendLine(item.FileOutput);
                }
            }
            #endregion Listing

            #region Map Outbound
            // Definition and Part start as fresh defaults, and Bins is an empty string. Part.Value
            // is filled in later by Save or CloseSaveReadOnly. RunAuditTestEvery is stored as
            // text. External source settings are copied field by field from the shared source.
            _testProgramService = new TestProgramService()
            {
                Definition = new Definition(),
                Part = new Part(),
                Fixture = new Fixture
                {
                    Value = GlobalVariableService.ProgramOption.FixtureId
                },
                Schematic = schematic,
                Header = header,
                Bins = new Bins
                {
                    Value = ""
                },
                ListingGeneral = new ListingGeneral
                {
                    Value = lg_tests_taken.ToString(),
                },
                ListingAudit = new ListingAudit
                {
                    Value = la_tests_taken.ToString(),
                    RunAuditTest = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString(),
                },
                ListingDiagnostic = new ListingDiagnostic
                {
                    Value = ld_tests_taken.ToString(),
                },
                ListingGenErrorColorcode = new ListingGenErrorColorCode
                {
                    Value = lg_colorCodes.ToString(),
                },
                ListingAudErrorColorcode = new ListingAudErrorColorCode
                {
                    Value = la_colorCodes.ToString()
                },
                ListingDiagErrorColorcode = new ListingDiagErrorColorCode
                {
                    Value = ld_colorCodes.ToString()
                },
                CustomTextOption = new Model.ProgramOption.CustomTextOption()
                {
                    DisplayTextOnAT = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT,
                    Values = GlobalVariableService.ProgramOption.CustomTextOption.Values
                },
                ExternalSource = new Model.ExternalSource.ExternSource
                {
                    SourceType = GlobalVariableService.ExternalSource.SourceType,
                    Type = GlobalVariableService.ExternalSource.Type,
                    AmplifierVoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                    TransformerPrimary = GlobalVariableService.ExternalSource.TransformerPrimary,
                    TransformerSecondary = GlobalVariableService.ExternalSource.TransformerSecondary,
                    ManualTrimTolerance = GlobalVariableService.ExternalSource.ManualTrimTolerance,
                    CurrentTransformer = GlobalVariableService.ExternalSource.CurrentTransformer,
                    CurrentTransformerTurnsRatio = GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                    AmplifierDCCoupled = GlobalVariableService.ExternalSource.AmplifierDCCoupled
                }
            };
            #endregion Map Outbound
            // The returned object is the same one now held in _testProgramService.
            return _testProgramService;
        }
        #endregion ============================== MAP ==============================

        #region ================================= MAPPING =================================
        /// <summary>
        /// Builds the same model as Map, including the same node-number changes to the shared
        /// schematic. It returns a new object and leaves _testProgramService untouched, so it
        /// cannot replace the object that Save and CloseSaveReadOnly write.
        /// </summary>
        public TestProgramService Mapping()
        {
            #region Schematic
            List<SchematicValue> values = new List<SchematicValue>();
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                foreach (var node in GlobalVariableService.Schematic.Nodes)
                {
                    for (int i = 0; i < GlobalVariableService.Schematic.Nodes.Length; i++)
                    {
                        if (GlobalVariableService.Schematic.Nodes[i].Name == node.Name)
                        {
                            if (node.Node != 0)
                            {
                                GlobalVariableService.Schematic.Nodes[i].Node = node.Node;
                            }
                            else if (GlobalVariableService.Schematic.Nodes[i].Node != 0)
                            {
                                node.Node = GlobalVariableService.Schematic.Nodes[i].Node;
                            }
                        }
                    }
                }


                foreach (var node in part.Nodes)
                {
                    values.Add(new SchematicValue()
                    {
                        StartMarker = 1,
                        PlatformSide = node.CoreSide == CoreSide.P ? EnumPlatformSide.PLATFORM : EnumPlatformSide.CORE,
                        PartNumber = node.PartNumber,
                        NodeName = node.Name,
                        NodeNumber = node.Node
                    });
                }
            }

            Schematic schematic = new Schematic
            {
                Values = values
            };
            #endregion Schematic

            #region Header
            Header header = new Header();
            header = _programOptionService.GetHeader(GlobalVariableService.ProgramOption.HeaderOption);
            #endregion Header

            #region Listing
            StringBuilder lg_tests_taken = new StringBuilder();
            StringBuilder la_tests_taken = new StringBuilder();
            StringBuilder ld_tests_taken = new StringBuilder();

            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListGeneral)
                {
                    lg_tests_taken.AppendLine(item.FileOutput);
                }
            }

            if (GlobalVariableService.TestTakenListAudit != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListAudit)
                {
                    la_tests_taken.AppendLine(item.FileOutput);
                }
            }

            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListDiagnostic)
                {
                    ld_tests_taken.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * GENERAL TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder lg_colorCodes = new StringBuilder();
            if (GlobalVariableService.TestTakenListGenErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListGenErrorColorCode)
                {
                    lg_colorCodes.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * AUDIT TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder la_colorCodes = new StringBuilder();
            if (GlobalVariableService.TestTakenListAudErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListAudErrorColorCode)
                {
                    la_colorCodes.AppendLine(item.FileOutput);
                }
            }

            /*===========================================================================
             * DIAGNOSTIC TEST ERROR CODE & COLOR CODES
             *===========================================================================*/
            StringBuilder ld_colorCodes = new StringBuilder();
            if (GlobalVariableService.TestTakenListDiagErrorColorCode != null)
            {
                foreach (var item in GlobalVariableService.TestTakenListDiagErrorColorCode)
                {
                    ld_colorCodes.AppendLine(item.FileOutput);
                }
            }
            #endregion Listing

            #region Map Outbound
            // The mapping is identical to Map's, so both methods must be changed together to keep
            // saved files and previews the same.
            var mapOutbound = new TestProgramService()
            {
                Definition = new Definition(),
                Part = new Part(),
                Fixture = new Fixture
                {
                    Value = GlobalVariableService.ProgramOption.FixtureId
                },
                Schematic = schematic,
                Header = header,
                Bins = new Bins
                {
                    Value = ""
                },
                ListingGeneral = new ListingGeneral
                {
                    Value = lg_tests_taken.ToString(),
                },
                ListingAudit = new ListingAudit
                {
                    Value = la_tests_taken.ToString(),
                    RunAuditTest = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString(),
                },
                ListingDiagnostic = new ListingDiagnostic
                {
                    Value = ld_tests_taken.ToString(),
                },
                ListingGenErrorColorcode = new ListingGenErrorColorCode
                {
                    Value = lg_colorCodes.ToString(),
                },
                ListingAudErrorColorcode = new ListingAudErrorColorCode
                {
                    Value = la_colorCodes.ToString()
                },
                ListingDiagErrorColorcode = new ListingDiagErrorColorCode
                {
                    Value = ld_colorCodes.ToString()
                },
                CustomTextOption = new Model.ProgramOption.CustomTextOption()
                {
                    DisplayTextOnAT = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT,
                    Values = GlobalVariableService.ProgramOption.CustomTextOption.Values
                },
                ExternalSource = new Model.ExternalSource.ExternSource
                {
                    SourceType = GlobalVariableService.ExternalSource.SourceType,
                    Type = GlobalVariableService.ExternalSource.Type,
                    AmplifierVoltageGain = GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                    TransformerPrimary = GlobalVariableService.ExternalSource.TransformerPrimary,
                    TransformerSecondary = GlobalVariableService.ExternalSource.TransformerSecondary,
                    ManualTrimTolerance = GlobalVariableService.ExternalSource.ManualTrimTolerance,
                    CurrentTransformer = GlobalVariableService.ExternalSource.CurrentTransformer,
                    CurrentTransformerTurnsRatio = GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                    AmplifierDCCoupled = GlobalVariableService.ExternalSource.AmplifierDCCoupled
                }
            };
            #endregion Map Outbound
            // The caller owns this object, and no field refers to it.
            return mapOutbound;
        }

        /// <summary>
        /// Produces the program text without saving it. Part.Value is set to an empty string, so
        /// the output carries no part name.
        /// </summary>
        public string TestPrograms()
        {
            TestProgramService testProgram = new TestProgramService();
            testProgram = Mapping();
            testProgram.Part.Value = "";
            return testProgram.GetTestProgramOutput();
        }
        #endregion ============================== MAPPING ==============================

        /// <summary>
        /// When isSaveAs is false and the program was saved before, it writes to the stored path;
        /// otherwise it asks for a path. Save is true only when a file was written. PartValue is
        /// replaced by the written file name without extension and is left as passed in on any
        /// other outcome.
        /// </summary>
        public void Save(bool isSaveAs,out bool Save, ref string PartValue)
        {
            string UpdateValue = PartValue;
            bool SaveStatus = false;
            //==============================
            //Save
            //==============================
            _testProgramService = Map();

            // Map has just refreshed _testProgramService from the current state. This branch
            // writes straight to the stored path without asking for one.
            if (GlobalVariableService.Saved.IsSaved && isSaveAs==false)
            {
                FileInfo fileInfo = new FileInfo(GlobalVariableService.Saved.Fullpath);
                bool isReadOnly = fileInfo.IsReadOnly;

                // A file with the read-only attribute is never written. The user is warned and the
                // result stays false.
                if (isReadOnly == false)
                {
                    // Part.Value is taken from the file name so the part name inside the file
                    // matches the file on disk.
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath);
                    UpdateValue = _testProgramService.Part.Value;

                    var output = _testProgramService.GetTestProgramOutput();
                    GlobalVariableService.FileOutput = output;
                    // WriteAllText replaces the whole file. The same text is kept in
                    // GlobalVariableService.FileOutput.
                    File.WriteAllText(GlobalVariableService.Saved.Fullpath, output);

                    GlobalVariableService.Saved.IsSaved = true;
                    SaveStatus = true;
                }
                else
                {
                    // The warning names the file and shows the three read-only messages. No file
                    // is written, and Save comes back false.
                    MessageBox.Show($"{Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath) + "\r\n"}" +
                                $"{Resources.SetToReadOnlyFile1}\r\n" +
                                $"{Resources.SetToReadOnlyFile2}\r\n\r\n" +
                                $"{Resources.SetToReadOnlyFile3}" +
                                $"", Resources.Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                }
            }
            else
            {
                // The dialog suggests the current part value as the file name and offers only .atp
                // files.
                SaveFileDialog saveFileDialog = new SaveFileDialog
                {
                    Filter = "ATProgram file (*.atp)|*.atp",
                    FileName = PartValue
                };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only the name without extension is checked. It must be 1 to 20 characters,
                    // each a letter, digit, whitespace character or one of ( ) . , + -. For
                    // example, "PART-01 (A)" is accepted, while "PART_01" fails on the underscore.
                    var strFilename = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                    // Check if the filename is valid (excluding forbidden characters)
                    bool isValidFilename = System.Text.RegularExpressions.Regex.IsMatch(strFilename, @"^[a-zA-Z0-9\s().,+-]+$");
                    // Limit the filename to 20 characters
                    isValidFilename &= strFilename.Count() <= 20;

                    // An invalid name shows a warning and returns with Save false. The dialog is
                    // not reopened.
                    if (isValidFilename)
                    {
                        // The stored path is updated inside the using block, so a later plain Save
                        // writes to this new file.
                        using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
                        {
                            _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                            UpdateValue = _testProgramService.Part.Value;

                            var output = _testProgramService.GetTestProgramOutput();
                            GlobalVariableService.FileOutput = output;
                            streamWriter.Write(output);

                            GlobalVariableService.Saved.IsSaved = true;
                            GlobalVariableService.Saved.Fullpath = saveFileDialog.FileName;
                        }
                        // The success message is shown after the writer is disposed, so the file
                        // is already closed.
                        MessageBox.Show(Resources.SuccessfullySaved, Resources.CaptionSuccess, MessageBoxButtons.OK);
                        SaveStatus = true;
                    }
                    else
                    {
                        MessageBox.Show($"UNABLE TO SAVE FILE!\r\n\r\nThe part name contains invalid characters or is greater than 20 characters.\r\n\r\nAllowed characters:\r\n 0-9, a-z, A-Z, SPACE and the + - . , ( )\r\nand NOT more than 20 characters.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                }
            }
            // The out flag mirrors SaveStatus, which is set only after a file has been written.
            if (SaveStatus)
            {
                Save = true;
            }
            else
            {
                Save = false;
            }
            // UpdateValue begins as the incoming PartValue and changes only on a successful write.
            PartValue = UpdateValue;
            return;
        }

        /// <summary>
        /// Writes the current _testProgramService to a newly chosen .atp file without calling Map
        /// first, so it needs that field already set, as Save leaves it. The dialog suggests no
        /// name, and a cancelled dialog writes nothing.
        /// </summary>
        private void CloseSaveReadOnly()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "ATProgram file (*.atp)|*.atp",
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Unlike Save, the chosen name is not checked for length or characters.
                using (StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName))
                {
                    // The part name inside the file is set from the chosen file name without
                    // extension.
                    _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);

                    var output = _testProgramService.GetTestProgramOutput();
                    GlobalVariableService.FileOutput = output;
                    streamWriter.Write(output);

                    // The saved state now points at the new file, so later plain saves go there.
                    GlobalVariableService.Saved.IsSaved = true;
                    GlobalVariableService.Saved.Fullpath = saveFileDialog.FileName;
                }
                MessageBox.Show(Resources.SuccessfullySaved, Resources.CaptionSuccess, MessageBoxButtons.OK);
            }
        }

    }
}
