using ClassTestApp;
using System;
using System.Drawing;

namespace ControlLibrary
{
	/// <summary>
	/// Contract for a display control placed on a form and refreshed through UpdateData.
	/// </summary>
	public interface IUserControl
	{
		/// <summary>
		/// Устройство
		/// </summary>
		TypeObjScada Dev { get; set; }
		/// <summary>
		/// Местоположение контрола на форме
		/// </summary>
		Point LocationDev { get; set; }
		/// <summary>
		/// Size of the control on the form, paired with LocationDev.
		/// </summary>
		Size SizeDev { get; set; }
		Guid IdDev { get; set; }
		String Name { get; set; }
		bool BlockLocation { get; set; }
		bool LightView { get; set; }
		/// <summary>
		/// Обновить данные
		/// </summary>
		void UpdateData();
	}
}
