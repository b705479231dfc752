namespace VeldeRo.Interfaces
{
    /// <summary>
    /// The symbologies a hardware scanner is to read; each scanner kind has its own.
    /// </summary>
    public interface IScannerConfig
    {
    }
}
