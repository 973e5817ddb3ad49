using System.Collections.Generic;
namespace ScadaProj
{
    public partial class ControlSZ : ControlAddDevice
    {
        public ControlSZ(TypeDev type) { }
        public override byte Adr { get; set; }
        public TypeDev Type { get; set; }
        public override void DecodeData(byte[] data) { }
        public override List<byte[]> GetData() { return new List<byte[]>(); }
    }
    public partial class ControlBSU_KE : ControlAddDevice
    {
        public ControlBSU_KE() { }
        public override byte Adr { get; set; }
        public override void DecodeData(byte[] data) { }
        public override List<byte[]> GetData() { return new List<byte[]>(); }
    }
}
