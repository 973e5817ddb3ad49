using System;

namespace ScadaProj
{
    /// <summary>
    /// Тип устройства. Values stay fixed: systems are saved with BinaryFormatter.
    /// rei (0) is an unknown device.
    /// </summary>
    [Serializable]
    public enum TypeDev
    {
        rei, bsu_ke, bsu_e, ch, co, pd_e, bur, brv, bsLl, bsHl, chLoRa, coLoRa, pdeLoRa, chAnalize, coAnalize
    }

    /// <summary>
    /// Режим работы класса Send. UM writes one device's configuration (ConfigDev), BSU_CE hands
    /// out addresses (WriteAdr).
    /// </summary>
    public enum Master
    {
        FindDev, Run, Read, ConfigDev, WriteAdr, Scada,
        UM = ConfigDev, BSU_CE = WriteAdr
    }

    /// <summary>
    /// Шаг конфигурирования системы.
    /// </summary>
    public enum NEXT_CONF
    {
        START, PROCESS, NEXT, BECK
    }

    /// <summary>
    /// Картинка связи устройства: провод (line) или радио (r).
    /// </summary>
    public enum numPicture
    {
        line1, line2, line3, r1, r2, r3
    }
}
