using Model.TestType.Interface;
using System;

namespace Service.TestOuput
{
    public class IntegrationOutputService
    {
        /// <summary>
        /// One field, the first letter of the integration (S, M or F), which
        /// TestTypesGroupingService.GetIntegration reads back.
        /// </summary>
        public static string IntegrationFileOutput(IIntegration integration)
        {
            return $", {integration.IntegrationValue.ToString().Substring(0, 1)}";
        }

        public static string IntegrationUIOutput(IIntegration integration)
        {
            return $"{Environment.NewLine}\t{integration.Label}: {integration.IntegrationValue}";
        }
    }
}
