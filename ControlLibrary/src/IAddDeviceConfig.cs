using System;
using System.Windows.Forms;
using ClassTestApp;
using System.Drawing;

namespace ControlLibrary
{
	/// <summary>
	/// Contract for a device-setup control on the configuration window. Callers check IsOkWrite
	/// before sending the bytes from GetData, because false means the data is incomplete or wrong.
	/// </summary>
	public interface IAddDeviceConfig
	{
		/// <summary>
		/// Младший байт адреса канала
		/// </summary>
		Byte AdrLo { get; set; }
		/// <summary>
		/// Адрес
		/// </summary>
		Byte Adr { get; set; }
		/// <summary>
		/// Адрес BSO/BSU
		/// </summary>
		Byte AdrBsu { get; set; }
		/// <summary>
		/// Число приборов в канале
		/// </summary>
		Byte NumR { get; set; }
		/// <summary>
		/// Выходная мощность радиоканала
		/// </summary>
		Byte PowerR { get; set; }
		/// <summary>
		/// Слэйв
		/// </summary>
		Byte Slave { get; set; }
		/// <summary>
		/// Тип устройства
		/// </summary>
		TypeDev Type { get; set; }
		/// <summary>
		/// Получить данные для отправки
		/// </summary>
		byte[] GetData { get; }
		/// <summary>
		/// Сериализованные мастера
		/// </summary>
		string Master { get; set; }
		/// <summary>
		/// Есть активное устройство в окне
		/// </summary>
		bool FocusColor { get; set; }
		/// <summary>
		/// Радиоустройство
		/// </summary>
		bool Radio { get; set; }
		/// <summary>
		/// Мастер для радиоустройства
		/// </summary>
		bool ChnRMaster { get; set; }
		/// <summary>
		/// Номер радиоканала
		/// </summary>
		Byte Channel { get; set; }
		/// <summary>
		/// Индекс НСД. Если 0xff - в удаленной линии
		/// </summary>
		Byte IndexBranch { get; set; }
		/// <summary>
		/// Данные верные
		/// true - данные верные и передача разрешена.
		/// false - данные неполные или неверные - передача запрещена
		/// </summary>
		bool IsOkWrite { get; }
		/// <summary>
		/// Положение в окне
		/// </summary>
		int LocationGetX { get; }
		/// <summary>
		/// Положение в окне
		/// </summary>
		int LocationGetY { get; }
		/// <summary>
		/// Цвет
		/// </summary>
		Color SlaveColor { get; set; }
		/// <summary>
		/// Цвет
		/// </summary>
		Color AdrColor { get; set; }
		/// <summary>
		/// Цвет
		/// </summary>
		Color NumRColor { get; set; }
		/// <summary>
		/// Цвет
		/// </summary>
		Color AdrLoColor { get; set; }
		/// <summary>
		/// Identifier of this device. IdMaster holds a Guid of the same kind for the chosen master.
		/// </summary>
		Guid IdDevice { get; set; }
		/// <summary>
		/// Идентификатор выбранного мастер-устройства. 
		/// Если адрес назначения не 0xFFFF и не находится в самой этой структуре, то 0
		/// </summary>
		Guid IdMaster { get; set; }
		/// <summary>
		/// Задать положение в окне
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		void LocationSet(int x, int y);

		/// <summary>
		/// Loads the settings from a raw byte array; the counterpart of GetData.
		/// </summary>
		void DecodeData(byte[] data);
		/// <summary>
		/// Событие клика по нужному контролу
		/// </summary>
		event EventHandler ClickControl;
		/// <summary>
		/// Событие перемещение мыши по нужному контролу
		/// </summary>
		event System.Windows.Forms.MouseEventHandler MouseMoveControl;
		/// <summary>
		/// Raised before normal key processing, so handlers can mark keys such as arrows as input
		/// keys.
		/// </summary>
		event PreviewKeyDownEventHandler UserPreviewKeyDown;
		/// <summary>
		/// Passes no device data, so handlers identify the control through sender.
		/// </summary>
		event EventHandler DelClick;
	}
}
