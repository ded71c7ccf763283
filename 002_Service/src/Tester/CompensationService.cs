/*
 * Decides whether the loaded tests need fixture compensation, and drives that compensation on the
 * instrument over a serial port. Three near-identical checks scan the general, audit and
 * diagnostic lists of taken tests against per-kind tables of test types to tell whether
 * short-circuit, open-circuit or load compensation applies. The Run methods take the port from
 * GlobalVariableService.SetupCommunication, open it and write one command. They then read lines
 * until a status line, a result line or a line whose second field is "2" ends the exchange.
 * MeasureCompensation and the three Compensate methods wrap those runs in message-box dialogs that
 * let the user retry until the reply contains PASS or NONE, or cancel.
 */
using Model.Enums;
using Model.TestProgram;
using Model.TestType;
using Model.TestType.Implementation;
using Model.TestType.Interface;
using Service.Properties;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace Service.Tester
{
    /// <summary>
    /// Every member is static except RunLoadCompensationBySerialPort, which is why the load paths
    /// create an instance.
    /// </summary>
    public class CompensationService
    {
        /// <summary>
        /// Returns whether any taken test in the list calls for the given compensation kind; an
        /// empty list, or a kind the switch does not handle, yields false.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListGeneral(List<TestTakenGeneral> testTakenList, EnumCompensationType enumCompensationType)
        {
            bool result = default;

            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    // Short- and open-circuit need only one taken test whose type is in the table,
                    // and Any stops at the first match. Example: tests of types TR then R give
                    // false then true, so the result is true.
                    result = testTakenList.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isShortCircuitExist => isShortCircuitExist);
                    break;
                case EnumCompensationType.OpenCircuit:
                    result = testTakenList.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isOpenCircuitExist => isOpenCircuitExist);
                    break;
                case EnumCompensationType.LoadCompensation:
                    // Load compensation also needs a positive first compensation value: a matching
                    // test whose value is 0 or below does not count, and the scan moves on to the
                    // next test.
                    foreach (var testTaken in testTakenList)
                    {
                        var isLoadCompensationExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isLoadCompensationExist)
                        {
                            // Test is read through dynamic, so its runtime type must expose a
                            // Compensation member or a binder exception is thrown. A Compensation
                            // of another type fails the pattern and counts as not configured, and
                            // CompensationObjects must hold an entry at index 0. Example: a first
                            // value of 0.5 counts, while 0 or -1 does not.
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensationAny &&
                                compensationAny.CompensationObjects[0].Value > 0)
                            {
                                result = true;
                                // This break leaves the foreach, not the switch, so the first
                                // qualifying test settles the result as true.
                                break;
                            }
                            else
                            {
                                // A later qualifying test can still set the result to true.
                                result = false;
                            }
                        }
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Same rules as the general check, applied to the audit list of taken tests.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListAudit(List<TestTakenAudit> testTakenListAudit, EnumCompensationType enumCompensationType)
        {
            bool result = default;

            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    result = testTakenListAudit.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isShortCircuitExist => isShortCircuitExist);
                    break;
                case EnumCompensationType.OpenCircuit:
                    result = testTakenListAudit.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isOpenCircuitExist => isOpenCircuitExist);
                    break;
                case EnumCompensationType.LoadCompensation:
                    foreach (var testTaken in testTakenListAudit)
                    {
                        var isLoadCompensationExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isLoadCompensationExist)
                        {
                            // Same dynamic access and index-0 requirement as in the general check.
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensationAny &&
                                compensationAny.CompensationObjects[0].Value > 0)
                            {
                                result = true;
                                break;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Same rules as the general check, applied to the diagnostic list of taken tests.
        /// </summary>
        public static bool IsCompensationTypeAvailableInTestTakenListDiagnostic(List<TestTakenDiagnostic> testTakenListDiagnostic, EnumCompensationType enumCompensationType)
        {
            bool result = default;

            switch (enumCompensationType)
            {
                case EnumCompensationType.ShortCircuit:
                    result = testTakenListDiagnostic.Select(testTaken => ShortCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isShortCircuitExist => isShortCircuitExist);
                    break;
                case EnumCompensationType.OpenCircuit:
                    result = testTakenListDiagnostic.Select(testTaken => OpenCircuit().Exists(x => x == testTaken.EnmTestType))
                        .Any(isOpenCircuitExist => isOpenCircuitExist);
                    break;
                case EnumCompensationType.LoadCompensation:
                    foreach (var testTaken in testTakenListDiagnostic)
                    {
                        var isLoadCompensationExist = LoadCompensation().Exists(x => x == testTaken.EnmTestType);
                        if (isLoadCompensationExist)
                        {
                            // Same dynamic access and index-0 requirement as in the general check.
                            if (((dynamic)testTaken.Test).Compensation is CompensationAny compensationAny &&
                                compensationAny.CompensationObjects[0].Value > 0)
                            {
                                result = true;
                                break;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    break;
            }

            return result;
        }
        /// <summary>
        /// Test types that need short-circuit compensation. A new list is built on each call, so a
        /// caller that changes the returned list cannot affect later checks.
        /// </summary>
        private static List<EnumTestType> ShortCircuit()
        {
            List<EnumTestType> shortCircuit = new List<EnumTestType>()
            { 
                EnumTestType.R,
                EnumTestType.R2,
                EnumTestType.CTY,
                EnumTestType.C,
                EnumTestType.D,
                EnumTestType.Z,
                EnumTestType.LS,
                EnumTestType.LP,
                EnumTestType.L2,
                EnumTestType.LL,
                EnumTestType.TRL,
                EnumTestType.ZB,
                EnumTestType.QL,
                EnumTestType.C2,
                EnumTestType.ZBX,
                EnumTestType.LSB,
                EnumTestType.LPB,
                EnumTestType.LPBX,
                EnumTestType.LSBX,
                EnumTestType.RLS,
                EnumTestType.RLP,
                EnumTestType.RESP,
                EnumTestType.PHAS,
                EnumTestType.ANGL,
                EnumTestType.LVOC,
                EnumTestType.RLOS,
                EnumTestType.ILOS,
                EnumTestType.GBAL,
                EnumTestType.LBAL
            };

            return shortCircuit;
        }
        /// <summary>
        /// Test types that need open-circuit compensation. Overlaps the short-circuit table but is
        /// not a superset of it: R, R2 and CTY appear only there, while the high-voltage,
        /// insulation and power types appear only here.
        /// </summary>
        private static List<EnumTestType> OpenCircuit()
        {
            List<EnumTestType> openCircuit = new List<EnumTestType>()
            { 
                EnumTestType.C,
                EnumTestType.D,
                EnumTestType.Z,
                EnumTestType.LS,
                EnumTestType.LP,
                EnumTestType.L2,
                EnumTestType.LL,
                EnumTestType.TRL,
                EnumTestType.ZB,
                EnumTestType.QL,
                EnumTestType.C2,
                EnumTestType.ZBX,
                EnumTestType.LSB,
                EnumTestType.LPB,
                EnumTestType.LPBX,
                EnumTestType.LSBX,
                EnumTestType.RLS,
                EnumTestType.RLP,
                EnumTestType.RESP,
                EnumTestType.PHAS,
                EnumTestType.ANGL,
                EnumTestType.LVOC,
                EnumTestType.RLOS,
                EnumTestType.ILOS,
                EnumTestType.GBAL,
                EnumTestType.LBAL,
                EnumTestType.TR,
                EnumTestType.IR,
                EnumTestType.HPDC,
                EnumTestType.HPAC,
                EnumTestType.VOC,
                EnumTestType.ILK,
                EnumTestType.MAGI,
                EnumTestType.WATT,
                EnumTestType.STRW
            };

            return openCircuit;
        }
        /// <summary>
        /// Test types checked for load compensation. Membership alone is not enough here, because
        /// the checks also require a positive first compensation value. The table includes types
        /// found in neither circuit table, such as VS, PWRF, SURG and the MAG, WAT, STR and VOC
        /// variants, while CTY and GBAL appear only in the circuit tables.
        /// </summary>
        private static List<EnumTestType> LoadCompensation()
        {
            List<EnumTestType> loadCompensation = new List<EnumTestType>()
            { 
                EnumTestType.R2,
                EnumTestType.L2,
                EnumTestType.R,
                EnumTestType.VS,
                EnumTestType.LS,
                EnumTestType.LP,
                EnumTestType.LSB,
                EnumTestType.LPB,
                EnumTestType.ZB,
                EnumTestType.LSBX,
                EnumTestType.LPBX,
                EnumTestType.ZBX,
                EnumTestType.QL,
                EnumTestType.D,
                EnumTestType.RLS,
                EnumTestType.RLP,
                EnumTestType.Z,
                EnumTestType.WATT,
                EnumTestType.MAGX,
                EnumTestType.MAGP,
                EnumTestType.WATX,
                EnumTestType.WATP,
                EnumTestType.ANGL,
                EnumTestType.PHAS,
                EnumTestType.STRW,
                EnumTestType.STRX,
                EnumTestType.STRP,
                EnumTestType.LL,
                EnumTestType.C,
                EnumTestType.C2,
                EnumTestType.TR,
                EnumTestType.TRL,
                EnumTestType.LVOC,
                EnumTestType.ILOS,
                EnumTestType.RLOS,
                EnumTestType.LBAL,
                EnumTestType.RESP,
                EnumTestType.MAGI,
                EnumTestType.PWRF,
                EnumTestType.VOC,
                EnumTestType.VOCX,
                EnumTestType.VOCP,
                EnumTestType.ILK,
                EnumTestType.IR,
                EnumTestType.HPDC,
                EnumTestType.HPAC,
                EnumTestType.SURG,
                EnumTestType.HPF,
                EnumTestType.IRF,
                EnumTestType.CTM,
                EnumTestType.CTP
            };
            return loadCompensation;
        }

        /// <summary>
        /// Sends the plain short-circuit command. The returned text is what
        /// RunShortCircuitCompensation collects, which CompensateRunShortCircuit scans for PASS or
        /// NONE.
        /// </summary>
        public static string RunShortCircuitCompensationBySerialPort()
        {
            var measureData = RunShortCircuitCompensation("E_SCOMP_A" + Environment.NewLine);
            return measureData;
        }

        /// <summary>
        /// Sends one command and returns the instrument's reply. Only a command containing
        /// E_SCOMP_A or E_MEAS_SCOMP_A collects data. For any other command, lines are read and
        /// dropped until a status line arrives, and an empty string is returned.
        /// </summary>
        public static string RunShortCircuitCompensation(string command)
        {
            var measureData = "";

            // The using block disposes the port returned by the getter on every exit path,
            // including the exceptions below. Open requires that the port is not already open.
            using (var serialPort = GlobalVariableService.SetupCommunication)
            {
                serialPort.Open();

                try
                {
                    serialPort.Write(command);
                }
                catch (Exception)
                {
                    // A write failure is replaced by a generic exception that carries the resource
                    // message, so the original exception type and details are not passed on.
                    throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                }

                // Reads one line per pass. The loop ends only on one of the three conditions below
                // or on an exception.
                while (true)
                {
                    // A read that waits past the port's read timeout throws, so a silent
                    // instrument ends the exchange with that error.
                    // ReadLine drops the NewLine terminator. The "\n" is added back so that the
                    // "\r\n" handling below still matches a line that arrived ending in "\r\n".
                    var dataReceived = serialPort.ReadLine() + "\n";

                    // Either status line ends the exchange and returns whatever was collected so
                    // far, which may be nothing. This check runs before the command check, so it
                    // applies to every command.
                    if (dataReceived.Contains("A_STAT,-1,0") || dataReceived.Contains("A_STAT,0,0"))
                    {
                        break;
                    }

                    // Commands outside the two short-circuit forms only wait for a status line.
                    if (!command.Contains("E_SCOMP_A") && !command.Contains("E_MEAS_SCOMP_A")) continue;

                    if (dataReceived.Contains("A_SCOMP_E"))
                    {
                        // A result line replaces everything collected with its third comma field.
                        // Example: "A_SCOMP_E,1,X\r\n" becomes "A_SCOMP_E,1,X", splits into three
                        // fields and returns "X". A result line with fewer than three fields
                        // throws IndexOutOfRangeException.
                        dataReceived = dataReceived.Replace("\r\n", "").Split(',')[2];
                        measureData = dataReceived;
                        break;
                    }

                    // Other lines are appended with their terminators, so when no result line
                    // arrives the returned text can hold several lines.
                    measureData += dataReceived;

                    // The exchange ends on a line whose last non-empty segment has "2" as its
                    // second comma field. Example: "S,2\r\n" gives ["S,2"] and then ["S","2"], so
                    // reading stops, while "S,1\r\n" keeps reading. A line that is only the
                    // terminator leaves no segment, and Last throws InvalidOperationException.
                    var temporaryArray = dataReceived.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    var scompSplit = temporaryArray.Last().Split(',');
                    if (scompSplit.Length > 1 && scompSplit[1] == "2")
                    {
                        break;
                    }
                }
            }

            return measureData;
        }

        /// <summary>
        /// Open-circuit counterpart of the short-circuit runner, used by CompensateRunOpenCircuit.
        /// </summary>
        public static string RunOpenCircuitCompensationBySerialPort()
        {
            var measureData = RunOpenCircuitCompensation("E_OCOMP_A" + Environment.NewLine);
            return measureData;
        }

        /// <summary>
        /// Same protocol as RunShortCircuitCompensation, with E_OCOMP_A or E_MEAS_OCOMP_A as the
        /// collecting commands and A_OCOMP_E as the result line. The same status, field-index and
        /// last-segment rules apply.
        /// </summary>
        public static string RunOpenCircuitCompensation(string command)
        {
            var measureData = "";

            using (var serialPort = GlobalVariableService.SetupCommunication)
            {
                serialPort.Open();

                try
                {
                    serialPort.Write(command);
                }
                catch (Exception)
                {
                    throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                }

                while (true)
                {
                    var dataReceived = serialPort.ReadLine() + "\n";

                    if (dataReceived.Contains("A_STAT,-1,0") || dataReceived.Contains("A_STAT,0,0"))
                    {
                        break;
                    }

                    // Commands outside the two open-circuit forms only wait for a status line.
                    if (!command.Contains("E_OCOMP_A") && !command.Contains("E_MEAS_OCOMP_A")) continue;

                    if (dataReceived.Contains("A_OCOMP_E"))
                    {
                        // The third comma field of the A_OCOMP_E line becomes the whole result,
                        // discarding lines collected before it.
                        dataReceived = dataReceived.Replace("\r\n", "").Split(',')[2];
                        measureData = dataReceived;
                        break;
                    }

                    measureData += dataReceived;

                    var temporaryArray = dataReceived.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    var ocompSplit = temporaryArray.Last().Split(',');
                    // A second field of "2" in the last segment ends the exchange, as in the
                    // short-circuit runner.
                    if (ocompSplit.Length > 1 && ocompSplit[1] == "2")
                    {
                        break;
                    }
                }
            }

            return measureData;
        }

        /// <summary>
        /// Load compensation runner and the only instance method. The command list holds one entry,
        /// so the outer loop runs once; a status line breaks only the inner loop, after which the
        /// method returns.
        /// </summary>
        public string RunLoadCompensationBySerialPort()
        {
            var measureData = "";

            using (var serialPort = GlobalVariableService.SetupCommunication)
            {
                serialPort.Open();

                List<string> commands = new List<string>();

                commands.Add("E_LCOMP_A" + Environment.NewLine);

                foreach (var command in commands)
                {
                    try
                    {
                        serialPort.Write(command);
                    }
                    catch (Exception)
                    {
                        throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                    }

                    while (true)
                    {
                        var dataReceived = serialPort.ReadLine() + "\n";

                        if (dataReceived.Contains("A_STAT,-1,0") || dataReceived.Contains("A_STAT,0,0"))
                        {
                            break;
                        }

                        // Only E_LCOMP_A collects data; this runner has no measurement form of the
                        // command.
                        if (!command.Contains("E_LCOMP_A")) continue;

                        if (dataReceived.Contains("A_LCOMP_E"))
                        {
                            // The third comma field of the A_LCOMP_E line becomes the whole
                            // result, as in the circuit runners.
                            dataReceived = dataReceived.Replace("\r\n", "").Split(',')[2];
                            measureData = dataReceived;
                            break;
                        }

                        measureData += dataReceived;

                        var temporaryArray =
                            dataReceived.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        var lcompSplit = temporaryArray.Last().Split(',');
                        // A second field of "2" in the last segment ends the exchange; the
                        // collected lines are returned.
                        if (lcompSplit.Length > 1 && lcompSplit[1] == "2")
                        {
                            break;
                        }
                    }
                }
            }

            return measureData;
        }

        /// <summary>
        /// Runs one compensation measurement with user prompts and returns the last reply.
        /// ShortCircuit takes precedence: when the list holds both it and OpenCircuit, only the
        /// short-circuit branch runs. LoadCompensation is not acted on here. A list with neither
        /// circuit kind returns an empty string without any dialog.
        /// </summary>
        public static string MeasureCompensation(List<EnumCompensationType> enmCompensationType)
        {
            // Both flags start true, so a branch that does not run never counts as a refusal; only
            // the flag of the branch that ran can turn false.
            var isExecute = true;
            var isExecuteOpenCircuit = true;
            CompensationService compensationService = new CompensationService();
            var measureData = "";

            if (enmCompensationType.Exists(en => en == EnumCompensationType.ShortCircuit))
            {
                // The user must confirm before the measurement command is sent; Cancel skips the
                // exchange and leads to the not-performed warning.
                var confirmation = MessageBox.Show(
                    Resources.ShortCircuitFixtureCompensation1 + Environment.NewLine + Resources.ShortCircuitFixtureCompensation2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        // Sends the measurement form of the command, which
                        // RunShortCircuitCompensation also accepts for collecting data. Each Retry
                        // repeats the full exchange, opening the port again.
                        measureData = RunShortCircuitCompensation("E_MEAS_SCOMP_A" + Environment.NewLine);

                        // PASS and NONE are matched as substrings anywhere in the reply, and PASS
                        // is checked first, so a reply containing both counts as passed.
                        if (measureData.Contains("PASS"))
                        {
                            MessageBox.Show(Resources.FixtureCompensationSuccess1 + Environment.NewLine + Environment.NewLine + Resources.FixtureCompensationSuccess2,
                                Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            break;
                        }

                        if (measureData.Contains("NONE"))
                        {
                            MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            break;
                        }

                        DialogResult dialogResult =
                            MessageBox.Show(
                                Resources.ShortCircuitFixtureCompensationFail1 + Environment.NewLine +
                                Resources.ShortCircuitFixtureCompensationFail2, Resources.Title,
                                MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Retry loops again. Cancel leaves with the flag false, and measureData
                        // keeps the failed reply, which is still returned.
                        if (dialogResult == DialogResult.Cancel)
                        {
                            isExecute = false;

                            break;
                        }
                    }
                }
                else
                {
                    isExecute = false;
                }
            }
            else if (enmCompensationType.Exists(en => en == EnumCompensationType.OpenCircuit))
            {
                var confirmationResult = MessageBox.Show(
                    Resources.OpenCircuitFixtureCompensation1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensation2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                if (confirmationResult == DialogResult.OK)
                {
                    while (true)
                    {
                        // Open-circuit measurement. On PASS this branch shows no success message
                        // and goes straight on to the return.
                        measureData = RunOpenCircuitCompensation("E_MEAS_OCOMP_A" + Environment.NewLine);

                        if (measureData.Contains("PASS"))
                        {
                            break;
                        }
                        if (measureData.Contains("NONE"))
                        {
                            MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            break;
                        }

                        DialogResult dialogResult =
                            MessageBox.Show(
                                Resources.OpenCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensationFail2,
                                Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Cancel clears only the open-circuit flag, which is enough to trigger the
                        // shared warning.
                        if (dialogResult == DialogResult.Cancel)
                        {
                            isExecuteOpenCircuit = false;
                            break;
                        }
                    }
                }
                else
                {
                    isExecuteOpenCircuit = false;
                }
            }

            // One warning covers a refusal or a cancel in whichever branch ran.
            if (!isExecute || !isExecuteOpenCircuit)
            {
                MessageBox.Show(Resources.CompensationNotPerform, Resources.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // The caller gets the raw reply text, or an empty string if nothing was sent.
            return measureData;
        }

        /// <summary>
        /// Runs short-circuit compensation only when one of the three global taken-test lists needs
        /// it; the confirmation is a dialog result the caller has already obtained. Returns false
        /// only when compensation was needed but the user declined or cancelled a retry. When
        /// compensation is not needed, and on PASS or NONE, it returns true.
        /// </summary>
        public static bool CompensateRunShortCircuit(DialogResult confirmation)
        {
            var isExecute = true;

            // All three lists are checked before anything is sent, so GlobalVariableService must
            // hold them filled beforehand. Each check runs even when an earlier one is already
            // true.
            var isConfiged = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral,
                EnumCompensationType.ShortCircuit);

            var isConfigedAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit,
                EnumCompensationType.ShortCircuit);

            var isConfigedDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic,
                EnumCompensationType.ShortCircuit);

            if (isConfiged || isConfigedAudit || isConfigedDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    // A read timeout or write failure inside the run is not caught here; it leaves
                    // the loop and the method as an exception.
                    while (true)
                    {
                        // Sends the plain E_SCOMP_A command, not the measurement form that
                        // MeasureCompensation uses.
                        var compensationResult = RunShortCircuitCompensationBySerialPort();

                        if (compensationResult.Contains("PASS"))
                        {
                            break;
                        }

                        // NONE shows the no-program message but leaves isExecute true.
                        if (compensationResult.Contains("NONE"))
                        {
                            MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            break;
                        }

                        DialogResult dialogResult =
                            MessageBox.Show(
                                Resources.ShortCircuitFixtureCompensationFail1 + Environment.NewLine +
                                Resources.ShortCircuitFixtureCompensationFail2, Resources.Title,
                                MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        if (dialogResult == DialogResult.Cancel)
                        {
                            isExecute = false;

                            break;
                        }
                    }
                }
                else
                {
                    isExecute = false;
                }
            }

            return isExecute;
        }

        /// <summary>
        /// Open-circuit counterpart: the same configuration check over the three lists, the same
        /// retry loop and the same return rules, with E_OCOMP_A sent.
        /// </summary>
        public static bool CompensateRunOpenCircuit(DialogResult confirmation)
        {
            bool isExecute = true;

            bool isConfiged = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral,
                EnumCompensationType.OpenCircuit);

            bool isConfigedAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit,
                EnumCompensationType.OpenCircuit);

            bool isConfigedDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic,
                EnumCompensationType.OpenCircuit);

            // When no list needs open-circuit compensation, the port is never touched and true is
            // returned.
            if (isConfiged || isConfigedAudit || isConfigedDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        var compensationResult = RunOpenCircuitCompensationBySerialPort();

                        if (compensationResult.Contains("PASS"))
                        {
                            break;
                        }

                        if (compensationResult.Contains("NONE"))
                        {
                            MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            break;
                        }

                        DialogResult dialogResult =
                            MessageBox.Show(
                                Resources.OpenCircuitFixtureCompensationFail1 + Environment.NewLine + Resources.OpenCircuitFixtureCompensationFail2,
                                Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        if (dialogResult == DialogResult.Cancel)
                        {
                            isExecute = false;
                            break;
                        }
                    }
                }
                else
                {
                    isExecute = false;
                }
            }

            return isExecute;
        }
        /// <summary>
        /// Load counterpart. A list counts only when one of its load-compensation tests has a
        /// positive first compensation value, as the availability checks require.
        /// </summary>
        public static bool CompensateRunLoadCompensation(DialogResult confirmation)
        {

            bool isExecute = true;

            // Needed because RunLoadCompensationBySerialPort is an instance method; the one
            // instance is reused for every retry.
            CompensationService compensationService = new CompensationService();

            bool isConfiged = IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral,
                    EnumCompensationType.LoadCompensation);
            
            bool isConfigedAudit = IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit,
                EnumCompensationType.LoadCompensation);

            bool isConfigedDiagnostic = IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic,
                EnumCompensationType.LoadCompensation);

            if (isConfiged || isConfigedAudit || isConfigedDiagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        // Each retry sends E_LCOMP_A again in a fresh port session.
                        var compensationResult = compensationService.RunLoadCompensationBySerialPort();

                        if (compensationResult.Contains("PASS"))
                        {
                            break;
                        }

                        if (compensationResult.Contains("NONE"))
                        {
                            MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            break;
                        }

                        DialogResult dialogResult =
                            MessageBox.Show(
                                Resources.LoadCompernsationFail1 + Environment.NewLine
                                                                 + Resources.LoadCompernsationFail2,
                                Resources.Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                        // Cancel ends the retries and reports that load compensation was not
                        // performed.
                        if (dialogResult == DialogResult.Cancel)
                        {
                            isExecute = false;
                            break;
                        }
                    }

                }
                else
                {
                    isExecute = false;
                }
            }

            return isExecute;
        }
    }
}
