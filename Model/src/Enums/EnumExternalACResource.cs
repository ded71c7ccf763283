namespace Model.Enums
{
    /// <summary>
    /// Programmable AC source models; the value is the code kept in ExternSource.AmplifierDCCoupled.
    /// </summary>
    public enum EnumExternalACResource
    {
        APT6005 = 0,
    }
}
