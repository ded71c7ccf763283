/*
 * Defines the parts a test is built from, other than its terminals and limits: integration,
 * parameters, user offset, compensation, polarity, measurement, reference impedance, frequency,
 * relay and wait. Parameters, compensation, relays and waits share one shape: a Label and a Note
 * over a list of objects. Each object pairs a label with an IOption, and all but the relay object
 * also hold a float value. The IOption's OptionChoices gives the ';'-separated units or modes to
 * pick from.
 */
using System.Collections.Generic;
using Model.Enums;

namespace Model.TestType.Interface
{
    public interface IIntegration
    {
        string Label { get; set; }
        EnumIntegration IntegrationValue { get; set; }
    }

    public interface IParameter
    {
        string Label { get; set; }
        string Note { get; set; }
        List<IParameterObject> ParametersObjects { get; set; }
    }

    public interface IParameterObject
    {
        string ParameterLabel { get; set; }
        float ParameterValue { get; set; }
        IOption Option { get; set; }
    }

    public interface IUserOffset
    {
        string Label { get; set; }
        bool UserOffsetEnable { get; set; }
        /// <summary>
        /// Nullable, so an offset can hold no value at all, apart from whether UserOffsetEnable is
        /// set.
        /// </summary>
        float? UserOffsetValue { get; set; }
        string UserOffsetValueUnit { get; set; }
    }

    public interface ICompensationAny
    {
        string Label { get; set; }
        string Note { get; set; }
        List<ICompensationObject> CompensationObjects { get; set; }
    }

    public interface ICompensationObject
    {
        string Label { get; set; }
        float Value { get; set; }
        IOption Option { get; set; }
        string DisableLoadComp { get; set; }
    }

    public interface IPolarity
    {
        string Label { get; set; }
        IOption PolarityOptionValue { get; set; }
    }

    public interface IMeasurement
    {
        string Label { get; set; }
        IOption MeasurementOptionValue { get; set; }
    }

    public interface IReferenceImpedance
    {
        string Label { get; set; }
        float Real { get; set; }
        IOption RealOptionValue { get; set; }
        float Imaginary { get; set; }
        IOption ImaginaryOptionValue { get; set; }
    }

    public interface IFrequency
    {
        string Label { get; set; }
        IOption NewFrequencyOptionValue { get; set; }
        /// <summary>The frequencies, separated by ';'.</summary>
        string FrequencyList { get; set; }
        string Note { get; set; }
    }

    public interface IRelay
    {
        string Label { get; set; }
        string Note { get; set; }
        List<IRelayObject> RelayObjects { get; set; }
    }

    public interface IRelayObject
    {
        string Label { get; set; }
        /// <summary>
        /// A relay object carries no numeric value, only its label and the option chosen for it.
        /// </summary>
        IOption Option { get; set; }
    }

    public interface IWait
    {
        string Label { get; set; }
        string Note { get; set; }
        List<IWaitObject> WaitObjects { get; set; }
    }

    public interface IWaitObject
    {
        string Label { get; set; }
        float Value { get; set; }
        IOption Option { get; set; }
        string DisableDuration { get; set; }
    }
}
