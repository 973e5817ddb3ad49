using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Contract for a device entry on the system configuration screen. It covers addressing, radio
    /// settings, display colours for its fields and its placement. GetData and DecodeData move it
    /// to and from bytes.
    /// </summary>
    public interface IAddDeviceConfig
    {
        byte AdrLo { get; set; }
        byte Adr { get; set; }
        byte AdrBsu { get; set; }
        byte NumR { get; set; }
        byte PowerR { get; set; }
        byte Slave { get; set; }
        TypeDev Type { get; set; }
        byte[] GetData { get; }
        string Master { get; set; }
        bool FocusColor { get; set; }
        bool Radio { get; set; }
        bool ChnRMaster { get; set; }
        byte Channel { get; set; }
        byte IndexBranch { get; set; }
        bool IsOkWrite { get; }
        int LocationGetX { get; }
        int LocationGetY { get; }
        System.Drawing.Color SlaveColor { get;  set; }
        System.Drawing.Color AdrColor { get;  set; }
        System.Drawing.Color NumRColor { get;  set; }
        System.Drawing.Color AdrLoColor { get;  set; }
        System.Guid IdDevice { get; set; }
        System.Guid IdMaster { get; set; }

        void LocationSet(int x, int y);
        void DecodeData(byte[] data);
        event EventHandler ClickControl;
        event MouseEventHandler MouseMoveControl;
        event PreviewKeyDownEventHandler UserPreviewKeyDown;
        event EventHandler DelClick;
    }

    /// <summary>
    /// Unlike IAddDeviceConfig, GetData here returns a list of byte arrays rather than a single
    /// array.
    /// </summary>
    public interface IControlAddDevice
    {
        byte Adr { get; }
        void DecodeData(byte[] data);
        List<byte[]> GetData();
    } 

    /// <summary>
    /// Scan bookkeeping: Add records a found address and type, ClearScan resets the record, and
    /// FindDev and NotFind query it by address.
    /// </summary>
    interface IDevice
    {
        byte Adr { get; }
        TypeDev Type { get; }
        bool Scan { get; set; }
        string[] GetArrayDev { get; }
        int NotFindCount { get; set; }
        void Add(byte adrAdd, TypeDev typeAdd);
        void ClearScan();
        bool FindDev(byte adr, TypeDev type);
        bool NotFind(byte adr);
    }

    /// <summary>
    /// View contract for the system configuration screen, driven through its properties and its
    /// button events. Log can only be written, never read back. StartAdr and StopAdr are plain
    /// ints, not bytes.
    /// </summary>
    public interface IFormSystemConfig
    {
        string Log { set; }
        string TextM { get; set; }
        string Status { get; set; }
        TypeDev Dev { get; set; }
        int X { get; set; }
        int Y { get; set; }
        int Index { get; set; }
        string[] Edit { get; set; }
        string NameEdit { get; set; }
        byte AdrMaster { get; set; }
        AddDeviceConfig AddSystemD { set; }
        void AddSystemDevice(AddDeviceConfig d, numPicture num);
        bool EnabledControl { get; set; }
        int StartAdr { get; set; }
        int StopAdr { get; set; }


        event EventHandler StartClick;
        event EventHandler ClearClick;
        event EventHandler CancelClick;
        event EventHandler NextClick;
        event EventHandler BeckClick;
        event EventHandler AddClick;
        event EventHandler DelClick;
        event EventHandler EditClick;
        event EventHandler FocusClick;
        event EventHandler ValidatClick;
        event EventHandler OpenSystemClick;
        event EventHandler SaveSystemClick;
        event EventHandler SendScadaClick;
    }

    interface IListUserText
    {
        byte Adr { get; set; }
        TypeObjScada ThisType { get; set; }
        string UserTextOn { get; set; }
        string UserTextOff { get; set; }

    }

    /// <summary>
    /// Object placed on a monitoring screen. FormId is its own screen, and IdGoForm/NameGoForm and
    /// IdInDev/NameInDev each pair a Guid with a name.
    /// </summary>
    public interface IScadaObj
    {
        TypeObjScada TypeDevice { get; set; }
        System.Drawing.Size Size { get; set; }
        System.Drawing.Point Location { get; set; }
        Guid FormId { get; set; }
        string Name { get; set; }
        Guid IdGoForm { get; set; }
        Guid IdInDev { get; set; }
        string NameGoForm { get; set; }
        string NameInDev { get; set; }
        string UserTextOn { get; set; }
        string UserTextOff { get; set; }

        // Add properties for LoRaWAN
        string DevEui { get; set; }
        string Ip { get; set; }
        string Port { get; set; }
        string Login { get; set; }
        string Pass { get; set; }
        string GatewayId { get; set; }
    }

    /// <summary>
    /// Adr can only be set. Progress text, received bytes and completion are reported through the
    /// events rather than returned by SendCommand.
    /// </summary>
    interface ISend
    {
        byte Adr { set; }
        string[] FindDevice { get; }
        bool Cancel { get; set; }
        void SendCommand();
        event Action<string> ProcessChenged;
        event Action<byte[]> ProcessData;
        event Action<bool> WorkCompleted;
    }
}
