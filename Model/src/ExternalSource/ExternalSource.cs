namespace Model.ExternalSource
{
    /// <summary>
    /// The external source of a part, the [External Source] line. Type "1" is an amplifier, "2" the
    /// tester's output with a transformer, "3" a programmable AC source.
    /// </summary>
    public class ExternSource
    {
        public string Text { get; } = "[External Source]";
        public string SourceType { get; set; }
        public string Type { get; set; }
        public string AmplifierVoltageGain { get; set; }
        /// <summary>The gain the tests use: the amplifier gain (type 1), secondary/primary (type 2) or "0" (type 3).</summary>
        public string VoltageGain { get; set; }
        public string TransformerPrimary { get; set; }
        public string TransformerSecondary { get; set; }
        public string ManualTrimTolerance { get; set; }
        public string CurrentTransformer { get; set; }
        public string CurrentTransformerTurnsRatio { get; set; }
        public string AmplifierDCCoupled { get; set; }
    }

    /// <summary>
    /// The contents of ExternalFile/ExternalSource.json (ExternalSourceService.GetExternalSource).
    /// </summary>
    public class ExternalSource
    {
    }
}
