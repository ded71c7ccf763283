/*
 * Holds the smaller parts of a test as settable property bags behind their interfaces, with no
 * logic of their own. Parameter, CompensationAny, Relay and Wait each start with an empty list of
 * their objects, and CompensationObject starts with a new Option; the other IOption properties
 * start null.
 */
using System.Collections.Generic;
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class Integration : IIntegration
    {
        public string Label { get; set; }
        /// <summary>
        /// When unset this is Slow, the enum's zero value.
        /// </summary>
        public EnumIntegration IntegrationValue { get; set; }
    }

    public class Parameter : IParameter
    {
        public string Label { get; set; }
        public string Note { get; set; }
        public List<IParameterObject> ParametersObjects { get; set; } = new List<IParameterObject>();
    }

    public class ParameterObject : IParameterObject
    {
        public string ParameterLabel { get; set; }
        public float ParameterValue { get; set; }
        public IOption Option { get; set; }
    }

    public class UserOffset : IUserOffset
    {
        public string Label { get; set; }
        public bool UserOffsetEnable { get; set; }
        /// <summary>
        /// Nullable so that an offset that is off can hold no value.
        /// UserOffsetUserControl.GetUserOffset stores null in that case and shows null as "0".
        /// </summary>
        public float? UserOffsetValue { get; set; }
        public string UserOffsetValueUnit { get; set; }
    }

    public class CompensationAny : ICompensationAny
    {
        public string Label { get; set; }
        public string Note { get; set; }
        public List<ICompensationObject> CompensationObjects { get; set; } = new List<ICompensationObject>();
    }

    public class CompensationObject : ICompensationObject
    {
        public string Label { get; set; }
        public float Value { get; set; }
        /// <summary>
        /// Unlike the other object types here, a compensation object has an Option before one is
        /// assigned, so Option is not null right after construction.
        /// </summary>
        public IOption Option { get; set; } = new Option();
        public string DisableLoadComp { get; set; }
    }

    public class Polarity : IPolarity
    {
        public string Label { get; set; }
        public IOption PolarityOptionValue { get; set; }
    }

    public class Measurement : IMeasurement
    {
        public string Label { get; set; }
        public IOption MeasurementOptionValue { get; set; }
    }

    public class ReferenceImpedance : IReferenceImpedance
    {
        public string Label { get; set; }
        public float Real { get; set; }
        public IOption RealOptionValue { get; set; }
        public float Imaginary { get; set; }
        public IOption ImaginaryOptionValue { get; set; }
    }

    public class Frequency : IFrequency
    {
        public string Label { get; set; }
        public IOption NewFrequencyOptionValue { get; set; }
        public string FrequencyList { get; set; }
        public string Note { get; set; }
    }

    public class Relay : IRelay
    {
        public string Label { get; set; }
        public string Note { get; set; }
        public List<IRelayObject> RelayObjects { get; set; } = new List<IRelayObject>();
    }

    public class RelayObject : IRelayObject
    {
        public string Label { get; set; }
        public IOption Option { get; set; }
    }

    public class Wait : IWait
    {
        public string Label { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// WaitUserControl lays out one row per entry, in this order.
        /// </summary>
        public List<IWaitObject> WaitObjects { get; set; } = new List<IWaitObject>();
    }

    public class WaitObject : IWaitObject
    {
        public string Label { get; set; }
        /// <summary>
        /// Holds 1 or 0 for an entry without choices and the duration otherwise.
        /// WaitUserControl.GetWait writes 0 to durations while waiting for the user.
        /// </summary>
        public float Value { get; set; }
        public IOption Option { get; set; }
        /// <summary>
        /// WaitUserControl.GetWait sets this to "DisableDuration" while waiting for the user and to
        /// an empty string otherwise.
        /// </summary>
        public string DisableDuration { get; set; }
    }
}
