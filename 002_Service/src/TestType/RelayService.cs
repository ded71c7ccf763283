using Model.TestType.Implementation;
using Model.TestType.Interface;

namespace Service.TestType
{
    public class RelayService
    {
        /// <summary>
        /// A relay starts "Off"; RelayOutputService sets its bit only when the option is "On".
        /// </summary>
        public static IRelayObject RelaySetting(string label) => new RelayObject
        {
            Label = label,
            Option = new Option
            {
                OptionChoices = "On;Off",
                OptionValue = "Off",
            },
        };
    }
}
