namespace SOLMERIO
{
    /// <summary>
    /// Stand-in: on Windows this cleared a serial-driver flag (fAbortOnError) before the port opened.
    /// Nothing of it exists on Linux/Mono, so there is nothing to fix here.
    /// </summary>
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
