/*
 * Every public factory here forwards to Create, so all fourteen parameters are built the same way;
 * the method called only records which parameter the caller means.
 */
using Model.TestType.Implementation;
using Model.TestType.Interface;

namespace Service.TestType
{
    /// <summary>
    /// Creates the parameters of the default tests. Each parameter starts at 0 in its option's
    /// unit; the option's Range1 (and Range2 for a signal that can also be a current) bounds what
    /// the user may enter.
    /// </summary>
    public class ParameterService
    {
        public static IParameterObject MaxContinuityResistance(IOption option, string label) => Create(option, label);

        public static IParameterObject Signal(IOption option, string label) => Create(option, label);

        public static IParameterObject SignalX(IOption option, string label) => Create(option, label);

        public static IParameterObject SignalY(IOption option, string label) => Create(option, label);

        public static IParameterObject Frequency(IOption option, string label) => Create(option, label);

        public static IParameterObject ReferenceFrequency(IOption option, string label) => Create(option, label);

        public static IParameterObject BiasCurrent(IOption option, string label) => Create(option, label);

        public static IParameterObject NominalV(IOption option, string label) => Create(option, label);

        public static IParameterObject Voltage(IOption option, string label) => Create(option, label);

        public static IParameterObject TargetVoltage(IOption option, string label) => Create(option, label);

        public static IParameterObject DwellTime(IOption option, string label) => Create(option, label);

        public static IParameterObject RampupTime(IOption option, string label) => Create(option, label);

        public static IParameterObject NumberOfImpulses(IOption option, string label) => Create(option, label);

        public static IParameterObject WindingInductance(IOption option, string label) => Create(option, label);

        /// <summary>
        /// Each call builds a new object holding the label and option as passed in; Create does no
        /// checking of its own, so a null label or option is stored as given.
        /// </summary>
        private static IParameterObject Create(IOption option, string label) => new ParameterObject
        {
            ParameterLabel = label,
            ParameterValue = 0,
            Option = option,
        };
    }
}
