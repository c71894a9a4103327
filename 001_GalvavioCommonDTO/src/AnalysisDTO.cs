namespace Galvavio.Common.DTO
{
    /// <summary>
    /// Identifier and name of an analysis code, shaped like InternalAreaDTO.
    /// </summary>
    public class AnalysisDTO
    {
        public long AnalysisID { get; set; }
        public string AnalysisName { get; set; }
    }
}
