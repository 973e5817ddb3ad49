/*
 * Gives each object kind a fixed one-byte code; the codes are sparse, so an arbitrary byte cast to
 * this type may match no member.
 */
using System;

namespace ClassTestApp
{
    [Serializable]
    public enum TypeObjScada : byte
    {
        Text = 0x00,
        BtForm = 0x01,
        FormSystem = 0x02,
        LogEvent = 0x28,
        BsuKe = 0x32, BsuE = 0x3C,
        SzCo = 0x3E, SzCh = 0x40, SzCoParams = 0x42, SzChParams = 0x44,
        Valve = 0x46, FireSensor = 0x48,
        Bur = 0x50, Brv = 0x52,
        LoRaWanServer = 0x64,
        LoRaWanCO = 0x65, LoRaWanCH = 0x66,
        Rei = 0xC8,
        /// <summary>
        /// None is 0xFF, the highest byte value; the members after it break numeric order.
        /// </summary>
        None = 0xFF, Bs = 0x34, Pde = 0x36, PdeLora = 0x67, GasSzCh = 0x4A, GasSzCo = 0x4C
    }
}
