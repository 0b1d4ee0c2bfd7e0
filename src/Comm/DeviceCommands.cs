/*
 * Byte constants for the Command byte of a DeviceFrame. All are below 254 and 255, the two values
 * DeviceFrame.Commands uses.
 */
namespace SOLMERIO
{
    /// <summary>
    /// Коды команд, на которые отвечает прибор (поле Command ответа).
    /// </summary>
    public static class DeviceCommands
    {
        public const byte ISM_COM_GET_STATUS_SPECTRUM = 5;
        public const byte ISM_COM_GET_STATUS_DARKSPECTRUM = 6;
        public const byte ISM_COM_GET_SENSITIVITY = 7;
        public const byte ISM_COM_SET_SENSETIVITY = 8;
        public const byte ISM_COM_GET_TEMPERATURE = 13;
        public const byte ISM_COM_SET_TEMPERATURE = 14;
        public const byte ISM_COM_GET_MODBUS_REG = 17;
        public const byte ISM_COM_SET_MODBUS_REG = 18;
        public const byte ISM_COM_GET_STATUS_PARAMETER = 23;
        public const byte ISM_COM_GET_PROPERTIES_PARAMETERS = 25;
        public const byte ISM_COM_SET_PROPERTIES_PARAMETERS = 26;

        /// <summary>
        /// A second group whose codes (9 to 12, 15, 16 and 19) fill the gaps between the first
        /// group's; no code appears twice.
        /// </summary>
        public const byte ISM_COM_SET_MODBUS_SENSITIVITY = 9;
        public const byte ISM_COM_SET_HOST_SENSITIVITY = 10;
        public const byte ISM_COM_SET_AVERAGING = 11;
        public const byte ISM_COM_SET_STORING = 12;
        public const byte ISM_COM_REQ_INIT_AREA = 15;
        public const byte ISM_COM_REQ_INIT_CHANNEL = 16;
        public const byte ISM_COM_SET_CROSSBAR_SWITCH = 19;
    }
}
