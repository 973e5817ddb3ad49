namespace ControlLibrary.Properties
{
    /// <summary>
    /// ControlLibrary's tiles (AddDeviceConfig) name their pictures here; they are the program's own.
    /// </summary>
    internal class Resources : ScadaProj.Properties.Resources
    {
    }
}
