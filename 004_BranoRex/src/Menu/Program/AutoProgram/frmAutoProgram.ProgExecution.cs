/*
 * Learns test limits from one live run of the tester. The tester is run over the serial port, and
 * its reply is parsed into per-step records. Each step's measured value then becomes new limits
 * for the matching test in the global program list. Each case of the test type switch casts the
 * test to its interface, rewrites its limits and passes it to a TestTakenOutput builder; the built
 * tests then replace the global list. Failed steps add text to a running message shown through
 * SetMessage and Wait, progress is reported through backgroundWorker1, and the form closes itself
 * on the UI thread at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.Tester;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.Helper;
using Service.Tester;
using Service.TestOuput;
using BranoRex.Properties;

namespace BranoRex.Menu.Program.AutoProgram
{
	public partial class frmAutoProgram : Form
	{
		/// <summary>
		/// Confirmation picks the branch: OK runs the learning pass, and anything else only sets
		/// Error and shows the failed text. Both branches end by closing the form, marshalled onto
		/// the UI thread when the call comes from another thread.
		/// </summary>
		private void ProgExecution(DialogResult Confirmation)
		{
			// Collects the text of every failed step and then the finish text, so each SetMessage
			// call shows the whole history so far.
			var message = string.Empty;
			// Counts passes of the loop below. The loop always ends in break, so this reaches 1,
			// which also limits the inner measurement loop to one reading per group.
			var DoCounter = 0;
			// Holds the records from every result line; it is declared outside the loop so the
			// grouping below sees all of them.
			var ListOfAllResult = new List<RunProgramDetail>();

			// The program list as it stood before learning. Steps are looked up in it by index,
			// and the global list is replaced only after every step is rebuilt.
			var oldTestTakenGeneralList = GlobalVariableService.TestTakenListGeneral;
			if (Confirmation == DialogResult.OK)
			{
				// The body ends in an unconditional break, so it runs exactly once.
				while (true)
				{
					// Zero-based indexes of the steps the tester flagged. There is one entry per
					// failing line, so a step with several failing lines appears several times.
					var ListOfProgramStepFail = new List<int>();
					DoCounter = DoCounter + 1;
					int TestVariableChosenNumeric = oldTestTakenGeneralList.Count();
					// Blocks until the tester's whole reply is returned; the text is then split on
					// newlines and empty lines are dropped.
					var results = RunProgramService.RunBySerialPort();
					var list = results.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
					// Only lines containing this marker are treated as result records; all other
					// lines of the reply are ignored.
					var filteredList = list.Where(x => x.Contains("A_RES_E,0,")).ToList();
					for (int i = 0; i < filteredList.Count; i++)
					{
						var data = filteredList[i];
						// Fields by position: 2 is the one-based step number, 3 the test name, 4
						// the subtype, 5 and 6 hex status fields, 7 the measured value as text and
						// 8 the sign. A line with fewer than nine fields throws when it is indexed
						// below.
						var arraydata = data.Split(',').ToArray();

						// Index turns the tester's one-based step number into a zero-based
						// position in oldTestTakenGeneralList, so "3" in field 2 becomes 2.
						ListOfAllResult.Add(new RunProgramDetail
						{
							Index = int.Parse(arraydata[2]) - 1,
							TestName = arraydata[3],
							SubType = arraydata[4],
							PassFail = Conversion.HexToInt(arraydata[5]) == 0 ? EnumPassFail.PASS : EnumPassFail.FAIL,
							PassFailHex = arraydata[6],
							Result = arraydata[7],
							Sign = arraydata[8]
						});
						// The failure used for the messages is read from field 6, the same text
						// stored as PassFailHex. Zero means pass, and any other hex value means
						// fail.
						var isPass = Conversion.HexToInt(arraydata[6]) == 0 ? EnumPassFail.PASS : EnumPassFail.FAIL;
						if (isPass == EnumPassFail.FAIL)
						{
							ListOfProgramStepFail.Add(int.Parse(arraydata[2]) - 1);
						}
					}

					// Only this many groups are handled below. It is also the divisor for
					// progress, which is never reached on an empty list because no group then
					// passes the j check.
					var actualProgramStep = oldTestTakenGeneralList.Count();
					var watcherProgramStep = 0;
					// New test entries built from the learned limits; they become the global list
					// at the end.
					var iTestTakenGeneralList = new List<TestTakenGeneral>();
					// Records are grouped by step index and test name, so repeated lines for one
					// step collect into one group in first-seen order. Each group keeps its
					// records as ListOfMeasureValue.
					var groupedList = ListOfAllResult
						.GroupBy(x => new { x.Index, x.TestName })
						.Select(g => new { g.Key.Index, g.Key.TestName, Result = g.ToList() })
						.ToList()
						.Select(x => new { x.Index, x.TestName, ListOfMeasureValue = x.Result })
						.ToList();
					var result = groupedList;
					// Holds the last parsed reading; every case of the switch derives its limits
					// from this value.
					float measureValueInFloat = 0;
					for (int j = 0; j < result.Count; j++)
					{
						var ListOfMeasureValue = result[j].ListOfMeasureValue;
						// Reads the first DoCounter records of the group. With DoCounter at 1,
						// measureValueInFloat ends up as the group's first reading. A group with
						// fewer records than DoCounter would throw here.
						for (int t = 0; t < DoCounter; t++)
						{
							var ListOfMeasureValueConverted = new List<double>();
							// Parsed with the invariant culture, so a value like "1.5" reads
							// the same whatever the decimal separator of the PC.
							var measureValue = double.Parse(ListOfMeasureValue[t].Result, CultureInfo.InvariantCulture);
							ListOfMeasureValueConverted.Add(measureValue);
							measureValueInFloat = (float)ListOfMeasureValueConverted[t];
						}

						float minValue = 0;
						float maxValue = 0;
						string minValueString = string.Empty;
						string maxValueString = string.Empty;
						string unitMinString = string.Empty;
						string unitMaxString = string.Empty;
						var unitbyName = "";
						// Groups beyond the count of the old list are skipped: they get no test,
						// no progress report and no entry in the new list.
						if (j < actualProgramStep)
						{
							// The test is found by the step index the tester reported, not by j,
							// so group order need not match program order. An index outside the
							// old list throws.
							var testObj = oldTestTakenGeneralList[result[j].Index];
							// A type without a case adds nothing to the new list, so that step is
							// missing from the global list after learning.
							switch (testObj.EnmTestType)
							{
								case EnumTestType.R:
									// Min and max come from MinResult and MaxResult of the
									// reading. FormatNumber gives the number that is parsed back
									// to float, and FormatUnit gives text placed before the base
									// unit, here Ohm. LS, MAGI, VS, SURG and C repeat this pattern
									// with their own units.
									var resistanceObj = (ITest<IIntegration,
										IParameter, ITerminalHighAndLow, ILimitMinMax,
										IUserOffset, ICompensationAny>)testObj.Test;
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									// float.Parse here reads with the current culture, so it
									// depends on FormatNumber writing in that same culture.
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									// The limits are written into the test object held by the old
									// list, and that same object is then passed to the output
									// builder.
									resistanceObj.Limit.Minimum = minValue;
									resistanceObj.Limit.MinimumUnit.OptionValue = unitMinString + "Ohm";
									resistanceObj.Limit.Maximum = maxValue;
									resistanceObj.Limit.MaximumUnit.OptionValue = unitMaxString + "Ohm";
									// Runs once per failing line for this step. Each pass adds a
									// line to the message, shows it and waits, so a step that
									// failed twice is reported twice. Error is set false here as
									// on the success path; only the unconfirmed branch sets it
									// true.
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}
									// GT4 builds both the R and the VS entries.
									iTestTakenGeneralList.Add(TestTakenOutput.GT4(testObj.EnmTestType, resistanceObj));
									break;
								case EnumTestType.LS:
									var inductanceObj = (ITest<IIntegration,
										IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset,
										ICompensationAny>)testObj.Test;
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									inductanceObj.Limit.Minimum = minValue;
									inductanceObj.Limit.MinimumUnit.OptionValue = unitMinString + "H";
									inductanceObj.Limit.Maximum = maxValue;
									inductanceObj.Limit.MaximumUnit.OptionValue = unitMaxString + "H";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}
									iTestTakenGeneralList.Add(TestTakenOutput.GT1(testObj.EnmTestType, inductanceObj));
									break;
								case EnumTestType.TR:
									// Primary takes the raw reading and Secondary is fixed at 1,
									// with 10 percent allowed each way and no unit set. For
									// example, a reading of 2.5 gives Primary 2.5.
									var polarityObj =
										(ITestWithPolarity<IIntegration, IParameter,
											ITerminalHighAndLow,
											ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity
											,
											ICompensationAny>)testObj.Test;
									polarityObj.Limit.Primary = measureValueInFloat;
									polarityObj.Limit.Secondary = 1;
									polarityObj.Limit.NegativeErrorPercent = 10;
									polarityObj.Limit.PositiveErrorPercent = 10;
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT12(testObj.EnmTestType, polarityObj));
									break;
								case EnumTestType.IR:
									// Only the first entry of LimitsObjects is set, to half the
									// reading. A reading of 200 gives 100 for FormatNumber and
									// FormatUnit, with Ohm added to the unit text.
									var dcIsolationObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)
										testObj.Test;

									unitMinString = FormatNumber(measureValueInFloat / 2);
									dcIsolationObj.Limit.LimitsObjects[0].LimitValue = float.Parse(unitMinString);
									unitbyName = FormatUnit(measureValueInFloat / 2);
									dcIsolationObj.Limit.LimitsObjects[0].Option.OptionValue =
										unitbyName + "Ohm";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										// The short-circuit text names the test type and the used
										// terminals of the first two terminal entries, with
										// semicolons in those lists shown as commas.
										message = message + Resources.ThereIsShortCircuit1 + ": " + Environment.NewLine +
												Resources.ThereIsShortCircuit2 + ": IR" + Environment.NewLine +
												Resources.ThereIsShortCircuit3 + ": " + dcIsolationObj.Terminals[0].Used.Replace(";", ",")
												+ " " + Resources.ThereIsShortCircuit4 + ": " + dcIsolationObj.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT2(testObj.EnmTestType,
										dcIsolationObj));
									break;
								case EnumTestType.HPAC:
									// The limit is twice the reading, in A, on the first limit
									// entry. For example, 0.004 becomes 0.008.
									var hpacObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)
										testObj.Test;
									unitMinString = FormatNumber(measureValueInFloat * 2);
									hpacObj.Limit.LimitsObjects[0].LimitValue = float.Parse(unitMinString);
									unitbyName = FormatUnit(measureValueInFloat * 2);
									hpacObj.Limit.LimitsObjects[0].Option.OptionValue = unitbyName + "A";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.ThereIsShortCircuit1 + ": " + Environment.NewLine +
												Resources.ThereIsShortCircuit2 + ": HPAC" + Environment.NewLine +
												Resources.ThereIsShortCircuit3 + ": " + hpacObj.Terminals[0].Used.Replace(";", ",") + Resources.ThereIsShortCircuit4 + ": " + hpacObj.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT23(testObj.EnmTestType,
										hpacObj));
									break;
								case EnumTestType.HPDC:
									// Same doubling as HPAC; both are built by GT23.
									var hpdcObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)
										testObj.Test;
									unitMinString = FormatNumber(measureValueInFloat * 2);
									hpdcObj.Limit.LimitsObjects[0].LimitValue = float.Parse(unitMinString);
									unitbyName = FormatUnit(measureValueInFloat * 2);
									hpdcObj.Limit.LimitsObjects[0].Option.OptionValue = unitbyName + "A";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.ThereIsShortCircuit1 + ": " + Environment.NewLine +
												Resources.ThereIsShortCircuit2 + ": HPDC" + Environment.NewLine +
												Resources.ThereIsShortCircuit3 + ": " + hpdcObj.Terminals[0].Used.Replace(";", ",") + Resources.ThereIsShortCircuit4 + ": " + hpdcObj.Terminals[1].Used.Replace(";", ",") + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT23(testObj.EnmTestType,
										hpdcObj));
									break;
								case EnumTestType.MAGI:
									var magnetizingCurrentObj =
										(ITestWithMeasurement<IIntegration, IParameter,
											ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency,
											IMeasurement, ICompensationAny>)
										testObj.Test;
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									magnetizingCurrentObj.Limit.Minimum = minValue;
									magnetizingCurrentObj.Limit.MinimumUnit.OptionValue = unitMinString + "A";
									magnetizingCurrentObj.Limit.Maximum = maxValue;
									magnetizingCurrentObj.Limit.MaximumUnit.OptionValue = unitMaxString + "A";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT21(testObj.EnmTestType,
										magnetizingCurrentObj));
									break;
								case EnumTestType.VOC:
									// Only the numbers pass through FormatNumber. The unit is
									// fixed to V with no FormatUnit text, so the magnitude stays
									// in plain volts.
									var voltDropObj =
										(ITestWithMeasurementAndPolarity<IIntegration, IParameter,
											ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity,
											IMeasurement, ICompensationAny>)
										testObj.Test;
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									voltDropObj.Limit.Minimum = minValue;
									voltDropObj.Limit.MinimumUnit.OptionValue = "V";
									voltDropObj.Limit.Maximum = maxValue;
									voltDropObj.Limit.MaximumUnit.OptionValue = "V";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT14(testObj.EnmTestType,
										voltDropObj));
									break;
								case EnumTestType.VS:
									var fluxObj =
										(ITest<IIntegration, IParameter,
											ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)
										testObj.Test;
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									fluxObj.Limit.Minimum = minValue;
									fluxObj.Limit.MinimumUnit.OptionValue = unitMinString + "Vs";
									fluxObj.Limit.Maximum = maxValue;
									fluxObj.Limit.MaximumUnit.OptionValue = unitMaxString + "Vs";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT4(testObj.EnmTestType,
										fluxObj));
									break;
								case EnumTestType.SURG:
									// The cast type has no integration parameter; GT5 builds the
									// entry.
									var energyObj =
										(ITestNoIntegrationWithCompensation<IParameter,
											ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)
										testObj.Test;

									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									energyObj.Limit.Minimum = minValue;
									energyObj.Limit.MinimumUnit.OptionValue = unitMinString + "Vsec";
									energyObj.Limit.Maximum = maxValue;
									energyObj.Limit.MaximumUnit.OptionValue = unitMaxString + "Vsec";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT5(testObj.EnmTestType,
										energyObj));
									break;
								case EnumTestType.CTM:
									var permeabilityObj =
										(ITestWithPolarity<IIntegration, IParameter,
											ITerminalHighAndLow,
											ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity
											,
											ICompensationAny>)
										testObj.Test;
									// The reading goes through FormatNumber and is parsed back
									// before becoming Primary, with Secondary 1 and 5 percent
									// allowed each way.
									var permeabilitystring = FormatNumber(measureValueInFloat);
									var permeabilityvalue = float.Parse(permeabilitystring);
									permeabilityObj.Limit.Primary = permeabilityvalue;
									permeabilityObj.Limit.Secondary = 1;
									permeabilityObj.Limit.NegativeErrorPercent = 5;
									permeabilityObj.Limit.PositiveErrorPercent = 5;
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT13(testObj.EnmTestType, permeabilityObj));
									break;
								case EnumTestType.CTP:
									var nextSensorObj =
										(ITestWithManyTerminals<IIntegration, IParameter,
											ITerminalHighAndLow, ILimitMinMax, IUserOffset,
											ICompensationAny>)
										testObj.Test;
									// The band is absolute, not relative: a reading of 40 gives a
									// minimum of 35 and a maximum of 45. No unit is set.
									var ratio = measureValueInFloat - 5;
									var ratioPlus = measureValueInFloat + 5;
									minValueString = FormatNumber(ratio);
									maxValueString = FormatNumber(ratioPlus);
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									nextSensorObj.Limit.Minimum = minValue;
									nextSensorObj.Limit.Maximum = maxValue;
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT29(testObj.EnmTestType, nextSensorObj));
									break;
								case EnumTestType.L2:
									var ratioObj =
										(ITestWith2TerminalsXY<IIntegration, IParameter,
											ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset,
											ICompensationAny>)
										testObj.Test;
									// The nominal ratio is the unformatted reading itself, with
									// both NegativeError and PositiveError set to 1.
									ratioObj.Limit.NominalRatio = measureValueInFloat;
									ratioObj.Limit.NegativeError = 1;
									ratioObj.Limit.PositiveError = 1;
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT8(testObj.EnmTestType, ratioObj));
									break;
								case EnumTestType.C:
									var capacitanceObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset,
											ICompensationAny>)
										testObj.Test;

									// Capacitance follows the min and max pattern, with F as the
									// base unit, and is built by GT10.
									minValueString = FormatNumber(MinResult(measureValueInFloat));
									maxValueString = FormatNumber(MaxResult(measureValueInFloat));
									unitMinString = FormatUnit(MinResult(measureValueInFloat));
									unitMaxString = FormatUnit(MaxResult(measureValueInFloat));
									minValue = float.Parse(minValueString);
									maxValue = float.Parse(maxValueString);
									capacitanceObj.Limit.Minimum = minValue;
									capacitanceObj.Limit.MinimumUnit.OptionValue = unitMinString + "F";
									capacitanceObj.Limit.Maximum = maxValue;
									capacitanceObj.Limit.MaximumUnit.OptionValue = unitMaxString + "F";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT10(testObj.EnmTestType, capacitanceObj));
									break;
								case EnumTestType.ILK:
									var hipotAcDcVdIsoObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitAny, IUserOffset,
											ICompensationAny>)
										testObj.Test;
									// The single limit is the reading itself, with A added to the
									// unit text; GT2 builds it, as for IR.
									unitMinString = FormatNumber(measureValueInFloat);
									unitbyName = FormatUnit(measureValueInFloat);
									maxValue = float.Parse(unitMinString);
									hipotAcDcVdIsoObj.Limit.LimitsObjects[0].LimitValue = maxValue;
									hipotAcDcVdIsoObj.Limit.LimitsObjects[0].Option.OptionValue =
										unitbyName + "A";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT2(testObj.EnmTestType,
										hipotAcDcVdIsoObj));
									break;
								case EnumTestType.HPF:
									var hipotAcVdIsoObj =
										(ITestHiLoAvailUsed<IIntegration, IParameter,
											ITerminalAvailableAndUsed, ILimitAny, IUserOffset,
											ICompensationAny>)
										testObj.Test;
									// Same single limit as ILK, but GT23 builds the entry.
									unitMinString = FormatNumber(measureValueInFloat);
									hipotAcVdIsoObj.Limit.LimitsObjects[0].LimitValue =
										float.Parse(unitMinString);
									unitbyName = FormatUnit(measureValueInFloat);
									hipotAcVdIsoObj.Limit.LimitsObjects[0].Option.OptionValue =
										unitbyName + "A";
									foreach (var failedStep in ListOfProgramStepFail.Where(x => x == result[j].Index))
									{
										Error = false;
										message = message + Resources.Failed + " " + testObj.EnmTestType.ToString() + Environment.NewLine;
										SetMessage(message);
										Wait();
									}

									iTestTakenGeneralList.Add(TestTakenOutput.GT23(testObj.EnmTestType,
										hipotAcVdIsoObj));
									break;
							}

							// Every step that passed the j check advances progress, including
							// types without a case. With 4 steps in the old list, the second step
							// reports 2 * 100 / 4 = 50 by integer division.
							watcherProgramStep++;
							backgroundWorker1.ReportProgress(watcherProgramStep * 100 / actualProgramStep);
						}
					}
					// The global list is replaced rather than edited, so the editor opened below
					// sees only the rebuilt entries.
					GlobalVariableService.TestTakenListGeneral = new List<TestTakenGeneral>();
					GlobalVariableService.TestTakenListGeneral.AddRange(iTestTakenGeneralList);
					break;
				}

				// Index is a form field, moved on once per finished learning run.
				Index += 1;
				Error = false;
				message = message + Resources.LearningProcessFinish;
				SetMessage(message);
				Wait();
				// The editor is opened only after the new limits are stored in the global list, on the
				// UI thread like Close below.
				Invoke(new MethodInvoker(OwnerObject.ShowProgramEdit));
			}
			else
			{
				// This path never runs the tester; it only marks Error true and shows the failed
				// text.
				Error = true;
				var message2 = Resources.Failed;
				SetMessage(message2);
				Wait();
			}
			// Close has to run on the UI thread. From another thread InvokeRequired is true, and
			// Invoke marshals the call and waits for it to finish.
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)(() => { this.Close(); }));
			}
			else
			{
				this.Close();
			}
		}
	}
}
