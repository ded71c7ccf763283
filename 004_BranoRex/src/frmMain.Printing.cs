/*
 * Draws one page of a printed report for a test program, using the Graphics of the
 * PrintPageEventArgs passed in. Every page gets the same framed header with part number, fixture,
 * date, page count and file name. Page 1 adds a scaled image of the schematic. Page 2 adds the
 * program options and starts the test listing, and every other page continues that listing. Tests
 * come from three global lists, printed in the order General, Audit, Diagnostic under one running
 * number. Form fields for indices, finish flags, header flags and the Y cursor carry progress
 * between calls, so each page resumes where the last one stopped, and a test is drawn only when
 * its whole measured height fits. The ref flags tell the caller which pages and categories are
 * done, and when _bCheckIndex is set each page's resume indices are recorded for a later pass that
 * starts at page three.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using TestProgram = Model.TestProgram;
using Service;
using SchematicDefinition;
using SchematicDraw;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        //Cover page and second test page
        //documents showing the tests ran for the program.
        private void InitializePrinting(PrintPageEventArgs e, string CurrentPage, string MaxPage, ref bool EndTestGeneral, ref bool EndTestAudit, ref bool EndTestDiagnostic, ref bool FirstPage, ref bool SecondPage)
        {
            // Initialize list for tests taken.
            var _lTestTakenGeneral = GlobalVariableService.TestTakenListGeneral;
            // The audit and diagnostic lists come from GlobalVariableService just like the general
            // list; each is handled below by its own copy of the same fitting loop.
            var _lTestTakenAudit = GlobalVariableService.TestTakenListAudit;
            var _lTestTakenDiagnostic = GlobalVariableService.TestTakenListDiagnostic;

            // A null list is replaced by an empty list only in this local variable, so the rest of
            // the method can use Count and indexing without null checks; the global value is left
            // as it is.
            if (_lTestTakenGeneral == null)
                _lTestTakenGeneral = new List<TestProgram.TestTakenGeneral>();

            if (_lTestTakenAudit == null)
                _lTestTakenAudit = new List<TestProgram.TestTakenAudit>();

            if (_lTestTakenDiagnostic == null)
                _lTestTakenDiagnostic = new List<TestProgram.TestTakenDiagnostic>();

            // An empty category is reported to the caller as finished right away through the ref
            // flag, because no loop below will run for it and so nothing else would set the flag.
            if (_lTestTakenGeneral.Count == 0)
                EndTestGeneral = true;

            if (_lTestTakenAudit.Count == 0)
                EndTestAudit = true;

            if (_lTestTakenDiagnostic.Count == 0)
                EndTestDiagnostic = true;

            // This size variable is used to pass the two
            // table dimension values so as to have the 
            // perfect centering of the table in the paper.            
            SizeF SpaceTaken = new SizeF();

            // Cover page
            int iScActualWidth = 800;
            // The frame runs from (50,50) to (800,1050) in page units. The same 1050 is the bottom
            // limit that every test must fit above in the listing code further down.
            int iScActualHeight = 1050;
            // A new pen is made on every call, so it starts solid. The test blocks later switch it
            // to dashes, which is why every frame and header line is drawn before any test is
            // printed.
            Pen BlackPen = new Pen(Color.Black, 1);
            Point KLeftUpCorner = new Point(50, 50);
            // These four lines draw the left, right, top and bottom edges of the frame rectangle.
            Point KLeftBottomCorner = new Point(50, iScActualHeight);
            e.Graphics.DrawLine(BlackPen, KLeftUpCorner, KLeftBottomCorner);
            Point iRightUpCorner = new Point(iScActualWidth, 50);
            Point iRightBottomCorner = new Point(iScActualWidth, iScActualHeight);
            e.Graphics.DrawLine(BlackPen, iRightUpCorner, iRightBottomCorner);
            Point KLeftRightUpCorner = new Point(50, 50);
            Point iLeftRightUpCorner = new Point(iScActualWidth, 50);
            e.Graphics.DrawLine(BlackPen, KLeftRightUpCorner, iLeftRightUpCorner);
            Point KLeftRigthBottomCorner = new Point(50, iScActualHeight);
            Point iLeftRightBottomCorner = new Point(iScActualWidth, iScActualHeight);
            e.Graphics.DrawLine(BlackPen, KLeftRigthBottomCorner, iLeftRightBottomCorner);
            // The horizontal rules at y = 75, 110 and 130 split the header into rows, and the
            // vertical rule at x = 425 drawn below splits those rows into a left column and a
            // right column.
            Point Point0 = new Point(50, 75);
            Point Point1 = new Point(iScActualWidth, 75);
            e.Graphics.DrawLine(BlackPen, Point0, Point1);
            // The service is built from GlobalVariableService.FileOutput. When its Part is null,
            // the part number and the file name are left blank while their labels are still drawn.
            TestProgramService _TPService = new TestProgramService(GlobalVariableService.FileOutput);
            Font VariousStringsFont = new Font("Arial", 10);
            e.Graphics.DrawString("Part Number:", VariousStringsFont, Brushes.Black, new PointF(60, 75));
            if (_TPService.Part != null) e.Graphics.DrawString(_TPService.Part.Value, VariousStringsFont, Brushes.Black, new PointF(150, 75));
            e.Graphics.DrawString("Fixture ID", VariousStringsFont, Brushes.Black, new PointF(60, 90));
            e.Graphics.DrawString(GlobalVariableService.ProgramOption.FixtureId, VariousStringsFont, Brushes.Black, new PointF(150, 90));
            Point Point2 = new Point(50, 110);
            Point Point3 = new Point(iScActualWidth, 110);
            e.Graphics.DrawLine(BlackPen, Point2, Point3);
            e.Graphics.DrawString("Version output", VariousStringsFont, Brushes.Black, new PointF(60, 110));
            Point Point4 = new Point(50, 130);
            Point Point5 = new Point(iScActualWidth, 130);
            e.Graphics.DrawLine(BlackPen, Point4, Point5);
            // The value 425 serves both as the header's column divider and as the x position of
            // every option value on page 2.
            int iXPosit = 425;
            Point Point6 = new Point(iXPosit, 75);
            Point Point7 = new Point(iXPosit, 130);
            e.Graphics.DrawLine(BlackPen, Point6, Point7);

            // The timestamp is taken when each page is rendered, so every page shows the time it
            // was drawn.
            var sTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            e.Graphics.DrawString("Date:", VariousStringsFont, Brushes.Black, new PointF(iXPosit + 10, 75));
            e.Graphics.DrawString(sTimeStamp, VariousStringsFont, Brushes.Black, new PointF(iXPosit + 80, 75));

            string sPageNumber = _pDocument.PrinterSettings.ToPage.ToString();
            e.Graphics.DrawString("Page:", VariousStringsFont, Brushes.Black, new PointF(iXPosit + 10, 90));
            // The page text comes straight from the caller's strings; for example, CurrentPage "3"
            // and MaxPage "7" give "3 of 7".
            e.Graphics.DrawString(string.Format("{0} of {1}", CurrentPage, MaxPage), VariousStringsFont, Brushes.Black, new PointF(iXPosit + 80, 90));

            // Get current filename.
            e.Graphics.DrawString("Filename:", VariousStringsFont, Brushes.Black, new PointF(iXPosit + 10, 110));
            // The file name is built from the part value plus the ".atp" extension; a part value
            // of "ABC" would show as "ABC.atp".
            if (_TPService.Part != null) e.Graphics.DrawString(_TPService.Part.Value + ".atp", VariousStringsFont, Brushes.Black, new PointF(iXPosit + 80, 110));


            // The following switch is used for printing the cover page,
            // Otherwise the second page is printed.
            if (Convert.ToInt32(CurrentPage) == 1)
            {
                // CurrentPage is parsed with Convert.ToInt32, which throws a FormatException for
                // text that is not numeric. Page 1 clears the caller's FirstPage flag and draws
                // the schematic, page 2 draws the options, and every other number goes to the
                // continuation branch.
                FirstPage = false;
                Font fTitle = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Schematic", fTitle, Brushes.Black, new PointF(60, 135));

                // The schematic canvas is rebuilt from GlobalVariableService.Schematic each time
                // page 1 is rendered, then painted into an off-screen bitmap the size of the
                // canvas.
                MasterCanvas mdir = new MasterCanvas().Read(GlobalVariableService.Schematic);
                // The bitmap takes the canvas's own Width and Height, so DrawToBitmap captures its
                // client area at its native size before any scaling.
                Bitmap bmp = new Bitmap(mdir.Width, mdir.Height);
                mdir.DrawToBitmap(bmp, mdir.ClientRectangle);
                // Drawing with an explicit width and height stretches the bitmap into a 740 by 875
                // box at (55,170). That box ends at x = 795 and y = 1045, inside the frame edges
                // at 800 and 1050. Each axis is scaled on its own, so the aspect ratio is not
                // kept.
                e.Graphics.DrawImage(bmp, 55, 170, 740, 875);
            }
            else if (Convert.ToInt32(CurrentPage) == 2)
            {
                // Page 2 clears the caller's SecondPage flag, then lists the options in rows 15
                // units apart starting at y = 170.
                SecondPage = false;
                Font fTitle = new Font("Arial", 20, FontStyle.Underline);
                e.Graphics.DrawString("Options", fTitle, Brushes.Black, new PointF(60, 135));

                Font fOptions = new Font("Arial", 10);
                e.Graphics.DrawString("Results Printing:", fOptions, Brushes.Black, new PointF(60, 170));
                // This row's value is drawn as fixed text rather than read from the program
                // options.
                e.Graphics.DrawString("Off", fOptions, Brushes.Black, new PointF(iXPosit, 170));

                // Each header option is a bool turned into "On" or "Off" by Options, with the
                // label at x = 60 and the value in the right column at x = 425.
                var bOption = GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering;
                e.Graphics.DrawString("Operator Numbering:", fOptions, Brushes.Black, new PointF(60, 185));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 185));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering;
                e.Graphics.DrawString("Batch Numbering:", fOptions, Brushes.Black, new PointF(60, 200));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 200));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering;
                e.Graphics.DrawString("Serial Numbering:", fOptions, Brushes.Black, new PointF(60, 215));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 215));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer;
                e.Graphics.DrawString("Send Results To Server:", fOptions, Brushes.Black, new PointF(60, 230));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 230));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer;
                e.Graphics.DrawString("Send Retry Results To Server:", fOptions, Brushes.Black, new PointF(60, 245));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 245));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.StopOnFail;
                e.Graphics.DrawString("Stop On Fail:", fOptions, Brushes.Black, new PointF(60, 260));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 260));

                bOption = GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports;
                e.Graphics.DrawString("Date And Time On Reports:", fOptions, Brushes.Black, new PointF(60, 275));
                e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 275));


                // The three AQL settings are copied into locals and passed by ref to Aql, which
                // fills the two display strings and may also change the number and percentage
                // values printed below.
                var _eEnableAQL = GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable;
                var _iNumberOfPartsAQL = GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts;
                var _dPartsPercentage = GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts;
                var _sNumberOfParts = string.Empty;
                var _sPartsPercentage = string.Empty;
                // The two strings start out empty, so after this call any value other than "Off"
                // makes the row print the numeric value.
                Aql(_eEnableAQL, ref _iNumberOfPartsAQL, ref _dPartsPercentage, ref _sNumberOfParts, ref _sPartsPercentage);

                e.Graphics.DrawString("AQL Number Of Parts:", fOptions, Brushes.Black, new PointF(60, 290));
                // When Aql has set the text to "Off", that word is printed. Otherwise the part
                // count, as it stands after the Aql call, is printed.
                if (_sNumberOfParts != "Off")
                {
                    var NoPartsAQL = _iNumberOfPartsAQL.ToString();
                    e.Graphics.DrawString(NoPartsAQL, fOptions, Brushes.Black, new PointF(iXPosit, 290));
                }
                else
                {
                    e.Graphics.DrawString(_sNumberOfParts, fOptions, Brushes.Black, new PointF(iXPosit, 290));
                }

                e.Graphics.DrawString("AQL Percentage Of Parts:", fOptions, Brushes.Black, new PointF(60, 305));
                // The percentage row follows the same rule, using its own string, so the two AQL
                // rows can show "Off" and a number independently of each other.
                if (_sPartsPercentage != "Off")
                {
                    var PercPartsAQL = _dPartsPercentage.ToString();
                    e.Graphics.DrawString(PercPartsAQL, fOptions, Brushes.Black, new PointF(iXPosit, 305));
                }
                else
                {
                    e.Graphics.DrawString(_sPartsPercentage, fOptions, Brushes.Black, new PointF(iXPosit, 305));
                }


                // The audit interval comes from ProgramOption.RunAuditTestEvery and is printed
                // through ToString, with no On/Off mapping.
                var _sRunAuditBetween = GlobalVariableService.ProgramOption.RunAuditTestEvery.ToString();
                e.Graphics.DrawString("Program Runs Between Audit:", fOptions, Brushes.Black, new PointF(60, 320));
                e.Graphics.DrawString(_sRunAuditBetween, fOptions, Brushes.Black, new PointF(iXPosit, 320));


                // The external source type is printed exactly as stored in
                // GlobalVariableService.ExternalSource.
                var _sExternalSource = GlobalVariableService.ExternalSource.SourceType;
                e.Graphics.DrawString("External Source:", fOptions, Brushes.Black, new PointF(60, 335));
                e.Graphics.DrawString(_sExternalSource, fOptions, Brushes.Black, new PointF(iXPosit, 335));


                bOption = GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT;
                var _lCustomTextOption = GlobalVariableService.ProgramOption.CustomTextOption.Values;
                e.Graphics.DrawString("Display Text On AT:", fOptions, Brushes.Black, new PointF(60, 350));
                // When DisplayTextOnAT is on, each custom text line is also listed under the row,
                // indented to x = 175. When it is off, only "Off" is printed and the lines are
                // skipped.
                if (bOption == true)
                {
                    e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 350));

                    // iAdjustY starts at 15, so the first custom line sits at 375 + 15 = 390.
                    // Three lines would land at y = 390, 405 and 420.
                    int iAdjustY = 15;
                    for (int i = 0; i < _lCustomTextOption.Length; i++)
                    {
                        e.Graphics.DrawString(_lCustomTextOption[i], fOptions, Brushes.Black, new PointF(175, 375 + iAdjustY));
                        iAdjustY += 15;
                    }
                }
                else
                {
                    e.Graphics.DrawString(Options(bOption), fOptions, Brushes.Black, new PointF(iXPosit, 350));
                }


                // Line for testing counters.
                Point MidlineLeft = new Point(50, 550);
                // A full-width rule at y = 550 separates the options area from the test listing
                // that follows on page 2.
                Point MidlineRight = new Point(iScActualWidth, 550);
                e.Graphics.DrawLine(BlackPen, MidlineLeft, MidlineRight);


                // Second Page Limit: the vertical limit for the available 
                // document for the second page.
                if (_bTestFinishGeneral == false)
                {
                    // The following validation is if no tests were run for Gen tests.	
                    if (_lTestTakenGeneral.Count > 0)
                    {
                        // bNoFit ends the page as soon as one test does not fit. Because that
                        // test's index is not advanced, the next page starts with it.
                        bool bNoFit = false;
                        // The loop handles one test per pass and runs while the cursor is above
                        // the bottom at 1050 and the previous test fit. Each pass prints a test,
                        // ends the category, or sets bNoFit, so the loop always stops.
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenGeneral.Count - 1 >= _iIndexGeneralTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenGeneral[_iIndexGeneralTest].UIOutput;
                                // The shared running number and a tab are put in front of the
                                // output text; test number 4 becomes "4.\t" followed by the test's
                                // UIOutput. The prefixed string is then split into a bold heading
                                // and a regular body.
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                // A line break is added to the heading before it goes to
                                // RestOfOutput and CheckTestFitOnPage, so measuring and drawing
                                // both work on the same heading text.
                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // The fit test is strict, so a total of exactly 1050 counts as not
                                // fitting. The cursor is then set back to the value saved before
                                // CheckTestFitOnPage, so drawing begins where this test should
                                // start.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Gen Tests.
                                    if (_bGeneralHeader == true)
                                    {
                                        // The section header is printed once per category, before
                                        // the first test that fits, and its flag field stays false
                                        // for the rest of the job. It moves the cursor down 30
                                        // units.
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bGeneralHeader = false;
                                    }


                                    // The heading is measured before it is drawn so that its
                                    // height can place the body text directly below it.
                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    // The heading's height is saved here because SpaceTaken is
                                    // reused for the body measurement on the next lines.
                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded sum of both heights.
                                    // For example, a heading of 16.0 and a body of 48.4 give 64,
                                    // which moves the cursor from 600 to 664.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    // The pen is set to 4-unit dashes with 4-unit gaps and stays
                                    // dashed for the rest of this call. This is why the frame and
                                    // the page 2 rule were drawn earlier with it solid.
                                    BlackPen.DashPattern = dashValues;
                                    // The dashed separator runs from x = 60 to x = 790, 10 units
                                    // below the end of the body. In the example above, that puts
                                    // it at y = 674.
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    // The 20-unit step puts the separator halfway into the gap, so
                                    // the next test starts 10 units below the line; in the
                                    // example, at y = 684.
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing General Tests.
                                    if (_iIndexGeneralTest == _lTestTakenGeneral.Count - 1)
                                    {
                                        // Printing the last index ends the category: both the
                                        // shared field and the caller's flag are set, and the loop
                                        // exits before e.HasMorePages is updated in this pass.
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;

                                        // On finishing, the recorded resume index is one past the
                                        // last index. For a list of 3 tests, that gives 3.
                                        if (_bCheckIndex == true)
                                        {
                                            _iTempGen = _iIndexGeneralTest + 1;
                                        }

                                        // The break skips the HasMorePages update below, so after
                                        // the last test the flag keeps whatever value an earlier
                                        // pass or an earlier call gave it.
                                        break;
                                    }
                                    else
                                        _iIndexGeneralTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        // When the category is not finished, the recorded value is
                                        // the index of the next test to print. For example, after
                                        // printing index 1 of 3, it is 2.
                                        _iTempGen = _iIndexGeneralTest;
                                    }
                                }
                                else
                                {
                                    // A test that does not fit is not drawn, and its index is not
                                    // advanced, so the same test is tried first on the next page.
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for General.
                                _bTestFinishGeneral = true;
                                // An index already past the end of the list also counts as
                                // finished, so an index restored from an earlier page ends the
                                // category without printing anything.
                                EndTestGeneral = true;
                                break;
                            }
                            #endregion
                            // More pages are requested when the cursor has passed the bottom or
                            // the last test did not fit. The non-short-circuit | evaluates both
                            // sides but gives the same result as ||.
                            if (_iSecondPageLimit_Y > iScActualHeight | bNoFit == true)
                            {
                                e.HasMorePages = true;
                            }
                            else
                                e.HasMorePages = false;
                        }
                    }
                }


                // If finished printing General Tests in the _lTestTakenGeneral and 
                // Audit Tests have not been finished beginning the printing 
                // of them in this page.
                if ((_bTestFinishGeneral == true && _bTestFinishAudit == false) || (_lTestTakenGeneral.Count == 0 && _bTestFinishAudit == false))
                {
                    // Audit tests start on this same page once General is finished or empty, so
                    // one page can hold the end of General and the start of Audit.
                    if (_lTestTakenAudit.Count > 0)
                    {
                        bool bNoFit = false;
                        // This Audit pass uses the same fitting loop as General. The cursor goes
                        // on from wherever General left it, and a test that does not fit ends the
                        // page here too.
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenAudit.Count - 1 >= _iIndexAuditTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenAudit[_iIndexAuditTest].UIOutput;
                                // The running number goes on from where General left it, so Audit
                                // tests are numbered after the General ones rather than starting
                                // from one again.
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // As for General, a test that would end at or below 1050 is held
                                // back for the next page, and the saved cursor is restored before
                                // drawing.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Audit Tests.
                                    if (_bAuditHeader == true)
                                    {
                                        // The "Audit Tests" header is drawn at the current cursor,
                                        // which can be partway down the page when General ended on
                                        // this page.
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bAuditHeader = false;
                                    }


                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded height of the heading
                                    // plus the body, the same way as in the General block.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    BlackPen.DashPattern = dashValues;
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing Audit Tests.
                                    if (_iIndexAuditTest == _lTestTakenAudit.Count - 1)
                                    {
                                        // Finishing Audit sets both flags, which then allows the
                                        // Diagnostic block below to start on this page.
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;

                                        if (_bCheckIndex == true)
                                        {
                                            // The recorded Audit resume index becomes the list
                                            // count once every audit test has been printed.
                                            _iTempAud = _iIndexAuditTest + 1;
                                        }

                                        break;
                                    }
                                    else
                                        _iIndexAuditTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        _iTempAud = _iIndexAuditTest;
                                    }
                                }
                                else
                                {
                                    // If an Audit test does not fit, the page ends and that test
                                    // moves to the next page with its index unchanged.
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for Audit.
                                _bTestFinishAudit = true;
                                // An Audit index past the end of the list ends the category
                                // without drawing anything.
                                EndTestAudit = true;
                                break;
                            }
                            #endregion
                            // The Audit loop updates e.HasMorePages under the same rule as the
                            // General loop.
                            if (_iSecondPageLimit_Y > iScActualHeight | bNoFit == true)
                            {
                                e.HasMorePages = true;
                            }
                            else
                                e.HasMorePages = false;
                        }
                    }
                }



                // If finished printing General and Audit Tests in the _lTestTakenGeneral 
                // and _lTestTakenAudit and Diagnostic Tests have not been 
                // finished beginning the printing of them in this page.
                if ((_bTestFinishGeneral == true || _lTestTakenGeneral.Count == 0) && (_bTestFinishAudit == true || _lTestTakenAudit.Count == 0) && _bTestFinishDiagnostic == false)
                {
                    // Diagnostic tests begin only when General and Audit are each either finished
                    // or empty, which keeps the three categories in fixed order.
                    if (_lTestTakenDiagnostic.Count > 0)
                    {
                        bool bNoFit = false;
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenDiagnostic.Count - 1 >= _iIndexDiagnosticTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenDiagnostic[_iIndexDiagnosticTest].UIOutput;
                                // Diagnostic tests go on with the same running number, after every
                                // General and Audit test already printed.
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // Diagnostic tests use the same strict fit check against the 1050
                                // bottom, with the saved cursor restored before drawing.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Diagnostic Tests.
                                    if (_bDiagnosticHeader == true)
                                    {
                                        // The "Diagnostic Tests" header is printed once, in front
                                        // of the first diagnostic test that fits.
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bDiagnosticHeader = false;
                                    }


                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded heading and body
                                    // heights, then the dashed separator and the 20-unit gap
                                    // follow.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    BlackPen.DashPattern = dashValues;
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing Diagnostic Tests.
                                    if (_iIndexDiagnosticTest == _lTestTakenDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;

                                        if (_bCheckIndex == true)
                                        {
                                            // Once Diagnostic is finished, its recorded resume
                                            // index is the count of the diagnostic list.
                                            _iTempDiag = _iIndexDiagnosticTest + 1;
                                        }

                                        break;
                                    }
                                    else
                                        _iIndexDiagnosticTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        _iTempDiag = _iIndexDiagnosticTest;
                                    }
                                }
                                else
                                {
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for Diagnostic.
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;
                                break;
                            }
                            #endregion

                            // The Diagnostic loop sets e.HasMorePages under the same rule as the
                            // other two categories.
                            if (_iSecondPageLimit_Y > iScActualHeight | bNoFit == true)
                            {
                                e.HasMorePages = true;
                            }
                            else
                                e.HasMorePages = false;
                        }
                    }
                }
                // When index recording is on, the resume values for all three categories are
                // stored under the _CurrentPage field, not under the CurrentPage string. A
                // category that did not run on this page keeps the value it had from an earlier
                // page.
                if (_bCheckIndex == true)
                {
                    // For example, if page 2 stops with general test index 7 not yet printed,
                    // ItemsGen gets the entry (page 2, 7). A later page reads that entry back from
                    // the page that follows it.
                    ItemsGen.Add(_CurrentPage, _iTempGen);
                    ItemsAud.Add(_CurrentPage, _iTempAud);
                    ItemsDiag.Add(_CurrentPage, _iTempDiag);
                }
            }

            #region "StartAtPage"
            else
            {
                // This branch handles page 3 and every page number other than 1 and 2. It prints
                // only the header frame and the continuing test listing, with no options area.
                if (_StartAtPageThree == true)
                {
                    // Indices are restored only when recording is off and all three maps hold
                    // entries, that is, on a pass that follows an earlier recorded pass.
                    if (_bCheckIndex == false && ItemsGen.Count > 0 && ItemsAud.Count > 0 && ItemsDiag.Count > 0)
                    {
                        // General
                        if (_bTestFinishGeneral == false)
                        {
                            // The entry for the previous page holds the index where that page
                            // stopped, so this page resumes with the first test the previous page
                            // did not print.
                            _iIndexGeneralTest = ItemsGen[_CurrentPage - 1];
                        }
                        // Audit
                        if (_bTestFinishAudit == false)
                        {
                            _iIndexAuditTest = ItemsAud[_CurrentPage - 1];
                        }
                        // Diagnostic
                        if (_bTestFinishDiagnostic == false)
                        {
                            _iIndexDiagnosticTest = ItemsDiag[_CurrentPage - 1];
                        }

                        // Any missing tests will be sorted based from index.
                        int iNewTestNumber = _iIndexGeneralTest + _iIndexAuditTest + _iIndexDiagnosticTest + 1;
                        // The running number is rebuilt from the restored indices. For example,
                        // indices 5, 0 and 0 give 6, because five tests came before. It is only
                        // raised, never lowered.
                        if (_iTestNumber < iNewTestNumber)
                        {
                            _iTestNumber = iNewTestNumber;
                        }

                        // Clearing the flag makes the restore run only once, so later pages carry
                        // on with their own advancing indices.
                        _StartAtPageThree = false;
                    }
                }

                // The three category passes below repeat the fitting logic of page 2, starting
                // from the current cursor. These loops do not change e.HasMorePages.
                if (_bTestFinishGeneral == false)
                {
                    // The following validation is if no tests were run for Gen tests.	
                    if (_lTestTakenGeneral.Count > 0)
                    {
                        bool bNoFit = false;
                        // The loop prints General tests one at a time until the cursor reaches
                        // 1050, a test does not fit, or the list ends.
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenGeneral.Count - 1 >= _iIndexGeneralTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenGeneral[_iIndexGeneralTest].UIOutput;
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // A test whose measured total reaches 1050 is held back, and the
                                // cursor is reset to where it stood before measuring.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Gen Tests.
                                    if (_bGeneralHeader == true)
                                    {
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("General Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bGeneralHeader = false;
                                    }


                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded heights of the heading
                                    // and the body, then by the separator gap below.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    BlackPen.DashPattern = dashValues;
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing General Tests.
                                    if (_iIndexGeneralTest == _lTestTakenGeneral.Count - 1)
                                    {
                                        // Finishing General here lets the Audit block below start
                                        // on this same page.
                                        _bTestFinishGeneral = true;
                                        EndTestGeneral = true;

                                        if (_bCheckIndex == true)
                                        {
                                            _iTempGen = _iIndexGeneralTest + 1;
                                        }

                                        // The break leaves the loop right after the last General
                                        // test, so the code that advances the index is skipped.
                                        break;
                                    }
                                    else
                                        _iIndexGeneralTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        _iTempGen = _iIndexGeneralTest;
                                    }
                                }
                                else
                                {
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for General.
                                _bTestFinishGeneral = true;
                                EndTestGeneral = true;
                                break;
                            }
                            #endregion
                        }
                    }
                }


                // If finished printing General Tests in the _lTestTakenGeneral and 
                // Audit Tests have not been finished beginning the printing 
                // of them in this page.
                if ((_bTestFinishGeneral == true && _bTestFinishAudit == false) || (_lTestTakenGeneral.Count == 0 && _bTestFinishAudit == false))
                {
                    // As on page 2, Audit starts only after General has finished or when General
                    // is empty.
                    if (_lTestTakenAudit.Count > 0)
                    {
                        bool bNoFit = false;
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenAudit.Count - 1 >= _iIndexAuditTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenAudit[_iIndexAuditTest].UIOutput;
                                // The Audit test number goes on from the shared counter, which may
                                // have been rebuilt from the restored indices above.
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // The same strict fit rule as on page 2 applies: the test is drawn
                                // only when its whole measured height ends above 1050.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Audit Tests.
                                    if (_bAuditHeader == true)
                                    {
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Audit Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bAuditHeader = false;
                                    }


                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded measured height, the
                                    // same way as on page 2.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    BlackPen.DashPattern = dashValues;
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing Audit Tests.
                                    if (_iIndexAuditTest == _lTestTakenAudit.Count - 1)
                                    {
                                        _bTestFinishAudit = true;
                                        EndTestAudit = true;

                                        if (_bCheckIndex == true)
                                        {
                                            // When recording is on, the finished Audit category
                                            // stores its count as the resume index.
                                            _iTempAud = _iIndexAuditTest + 1;
                                        }

                                        break;
                                    }
                                    else
                                        _iIndexAuditTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        _iTempAud = _iIndexAuditTest;
                                    }
                                }
                                else
                                {
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for Audit.
                                _bTestFinishAudit = true;
                                EndTestAudit = true;
                                break;
                            }
                            #endregion
                        }
                    }
                }



                // If finished printing General and Audit Tests in the _lTestTakenGeneral 
                // and _lTestTakenAudit and Diagnostic Tests have not been 
                // finished beginning the printing of them in this page.
                if ((_bTestFinishGeneral == true || _lTestTakenGeneral.Count == 0) && (_bTestFinishAudit == true || _lTestTakenAudit.Count == 0) && _bTestFinishDiagnostic == false)
                {
                    // Diagnostic starts only when General and Audit are each finished or empty.
                    if (_lTestTakenDiagnostic.Count > 0)
                    {
                        bool bNoFit = false;
                        while (_iSecondPageLimit_Y < iScActualHeight && !bNoFit)
                        {
                            // If next available test(s) do not fit, stop printing for the page.
                            if (_lTestTakenDiagnostic.Count - 1 >= _iIndexDiagnosticTest)
                            {
                                // Keep track of the limit before the test string is 
                                // written and after the corresponding spaces are created.
                                // This way the limit can be reset to still allow to 
                                // print a full test.
                                int iSecondPageLimit = _iSecondPageLimit_Y;

                                #region Test Name and Process

                                // Test Name
                                string sTestName = _lTestTakenDiagnostic[_iIndexDiagnosticTest].UIOutput;
                                sTestName = _iTestNumber + "." + "\t" + sTestName;

                                string sTestNameOnly = GetTestName(sTestName);
                                sTestNameOnly += Environment.NewLine;

                                // The rest of the test call outs.
                                string sRestOfOutput = RestOfOutput(sTestNameOnly, sTestName);

                                // Check if the amount of communications will fit on the page
                                int iSumPageHeight = CheckTestFitOnPage(sTestNameOnly, sRestOfOutput, e);

                                // Pre-test to see if string will fit on page.
                                bNoFit = false;
                                // A Diagnostic test that does not fit ends the page and keeps its
                                // index for the next page.
                                if (iSumPageHeight < iScActualHeight)
                                {
                                    // Reset the limit of the page to print the chunk of test before.
                                    _iSecondPageLimit_Y = iSecondPageLimit;



                                    // Print header for Diagnostic Tests.
                                    if (_bDiagnosticHeader == true)
                                    {
                                        Font fGHeader = new Font("Arial", 20, FontStyle.Underline);
                                        e.Graphics.DrawString("Diagnostic Tests", fGHeader, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));
                                        _iSecondPageLimit_Y += new Point(0, 30).Y;

                                        _bDiagnosticHeader = false;
                                    }


                                    Font fTest = new Font("Arial", 10, FontStyle.Bold);
                                    SpaceTaken = e.Graphics.MeasureString(sTestNameOnly, fTest);
                                    e.Graphics.DrawString(sTestNameOnly, fTest, Brushes.Black, new PointF(60, _iSecondPageLimit_Y));

                                    float fFirstYActual = SpaceTaken.Height;
                                    Font fComments = new Font("Arial", 10, FontStyle.Regular);
                                    SpaceTaken = e.Graphics.MeasureString(sRestOfOutput, fComments);
                                    e.Graphics.DrawString(sRestOfOutput, fComments, Brushes.Black, 
                                                                          new PointF(60, _iSecondPageLimit_Y + fFirstYActual));

                                    // The cursor moves down by the rounded heading and body
                                    // heights before the dashed separator is drawn.
                                    _iSecondPageLimit_Y += Convert.ToInt32(fFirstYActual + SpaceTaken.Height);

                                    float[] dashValues = { 4, 4};
                                    BlackPen.DashPattern = dashValues;
                                    e.Graphics.DrawLine(BlackPen, 60, _iSecondPageLimit_Y + 10, 790, _iSecondPageLimit_Y + 10);
                                    _iSecondPageLimit_Y += 20;
                                    // Increment _iTestNumber by 1 for next test to run.
                                    _iTestNumber += 1;

                                    // Done printing Diagnostic Tests.
                                    if (_iIndexDiagnosticTest == _lTestTakenDiagnostic.Count - 1)
                                    {
                                        _bTestFinishDiagnostic = true;
                                        EndTestDiagnostic = true;

                                        if (_bCheckIndex == true)
                                        {
                                            // Once every diagnostic test has been printed, the
                                            // recorded Diagnostic resume index is the list count.
                                            _iTempDiag = _iIndexDiagnosticTest + 1;
                                        }

                                        break;
                                    }
                                    else
                                        _iIndexDiagnosticTest += 1;

                                    if (_bCheckIndex == true)
                                    {
                                        _iTempDiag = _iIndexDiagnosticTest;
                                    }
                                }
                                else
                                {
                                    bNoFit = true;
                                }
                            }
                            else
                            {
                                // Done printing for all tests for Diagnostic.
                                _bTestFinishDiagnostic = true;
                                EndTestDiagnostic = true;
                                break;
                            }
                            #endregion
                        }
                    }
                }
                // Recording at the end of a continuation page works the same way as on page 2,
                // keyed by _CurrentPage.
                if (_bCheckIndex == true)
                {
                    // These entries are the values that a later restore reads back through the
                    // _CurrentPage - 1 lookup.
                    ItemsGen.Add(_CurrentPage, _iTempGen);
                    ItemsAud.Add(_CurrentPage, _iTempAud);
                    ItemsDiag.Add(_CurrentPage, _iTempDiag);
                }
            }
            #endregion "StartAtPage"
        }

        /// <summary>
        /// Used For Printing.
        /// </summary>
        /// <param name="Value">
        /// Argument is stand-in for ProgramOption.
        /// </param>
        /// <returns>
        /// String based from ProgramOption bool value.
        /// </returns>
        private string Options(bool Value)
        {
            // true maps to "On" and false to "Off", which gives the text shown for each option row
            // on page 2.
            if (Value == true)
                return "On";
            else
                return "Off";
        }

    }
}
