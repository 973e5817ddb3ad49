/*
 * Shows one field device as a movable WinForms control, keeps its settings in text boxes and
 * builds the frames used to configure and poll it. The caller reads GetData to get the next frame,
 * sends it, and hands each reply to DecodeData. DecodeData checks the CRC, stores the reply as
 * resultData20 or resultData16 and, once both exist, compares them with the entered values to set
 * IsOkWrite. For brv and bur devices, adr steps through a range of eight addresses, and one button
 * per address is coloured as stored replies match it. The Type and Master setters reshape the
 * layout, tooltips and border colour, while clicks, mouse moves and the Delete key reach the
 * caller through ClickControl, MouseMoveControl and DelClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassTestApp;

namespace ControlLibrary
{
	// Класс для встраивания
	// в существующие проекты
	public class AddDeviceConfig : UserControl, IAddDeviceConfig
		{
			/// <summary>
			/// Device kind set through Type. It selects the layout in the Type setter, how Adr
			/// reads and writes its text, and which frame builder WriteConfDev and GetData use.
			/// </summary>
			private TypeDev type;
			/// <summary>
			/// Last CRC-valid replies stored by DecodeData, split by the value 20 or 16 at index 2.
			/// Both stay null until such a reply arrives, and each change to either one can trigger
			/// DetectedConf.
			/// </summary>
			private byte[] resultData20;
			private byte[] resultData16;
			/// <summary>
			/// Gets a fresh Guid in the constructor and can be replaced through IdDevice; idMaster
			/// stays Guid.Empty until IdMaster is set.
			/// </summary>
			private Guid idDevice;
			private Guid idMaster;
			private byte[] tempData = {1};
			/// <summary>
			/// One ToolTip per topic; the Type and Master setters attach their texts to individual
			/// controls through these.
			/// </summary>
			ToolTip helpInfo = new ToolTip();
			ToolTip helpCheckStatus = new ToolTip();
			ToolTip helpAdrBsuKe = new ToolTip();
			ToolTip helpAdrLo = new ToolTip();
			ToolTip helpDevice = new ToolTip();
			ToolTip helpPanelAdr = new ToolTip();
			
			/// <summary>
			/// Display strings for cbPowerR, from lowest to highest. The stored powerR code runs
			/// the other way (see cbPowerR_SelectedIndexChanged).
			/// </summary>
			private readonly  string[] power = { "5 мВт", "10 мВт", "20 мВт", "50 мВт", "100 мВт" };
			/// <summary>
			/// Border pen used by DrawBorder. The Master setter replaces it with a colour per mode,
			/// and because that setter does not invalidate, the new colour appears on the next
			/// repaint.
			/// </summary>
			Pen p = new Pen(Color.Blue, 2);  

			public AddDeviceConfig()
			{
				// Must run first, because every statement after it uses controls that it creates.
				InitializeComponent();
				// Создаем Guid устройства при инициализации компонента
				idDevice = Guid.NewGuid();
				// добавляем значение мощности в Combobox radio
				cbPowerR.Items.AddRange(power);
				// Index 1 is selected before the handler is attached, so the handler does not run
				// for it; the field initializer powerR = 3 already matches index 1.
				cbPowerR.SelectedIndex = 1;
				cbPowerR.SelectedIndexChanged += new EventHandler(cbPowerR_SelectedIndexChanged);
				// The radio group stays disabled until Master is set to the radio gateway mode or
				// Radio is set to true.
				groupBoxR.Enabled = false;
				// рамка вокруг наших устройств на панели
				this.Paint += new PaintEventHandler(AddDeviceConfig_Paint);
				// обработка клика по pictureBox или контролу
				// для нужд отрисовки прямоугольника выделения в главной форме через событие ClickControl
				pictureBox.Click += new EventHandler(pictureBox_Click);
				// Clicks on the picture and on the bare control area take the same path, so either
				// one selects the device.
				this.Click += new EventHandler(pictureBox_Click);
				// перемещение мышью элемента на форме
				this.MouseMove += new MouseEventHandler(AddDeviceConfig_MouseMove);
				pictureBox.MouseMove += new MouseEventHandler(AddDeviceConfig_MouseMove);
				// Delete pressed while pictureBox has focus raises DelClick; pictureBox_Click is
				// what gives pictureBox that focus.
				pictureBox.PreviewKeyDown += new PreviewKeyDownEventHandler(pictureBox_PreviewKeyDown);
			}

		void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && DelClick != null)
			  DelClick(this, EventArgs.Empty);
		}
		/// <summary>
		/// The MouseEventArgs are forwarded unchanged, so their coordinates are relative to
		/// whichever control raised the event, this control or pictureBox.
		/// </summary>
		void AddDeviceConfig_MouseMove(object sender, MouseEventArgs e)
		{
			// перемещаем устройство
			if (MouseMoveControl != null) MouseMoveControl(this, e);
		}
		#region Методы для вызова внешних событий
		/// <summary>
		/// Maps the list index to the power code in reverse: index 0 (5 мВт) stores 4 and index 4
		/// (100 мВт) stores 0. The PowerR setter applies the inverse mapping, so PowerR = 1 selects
		/// index 3 and this handler then stores 1 again.
		/// </summary>
		void cbPowerR_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (cbPowerR.SelectedIndex)
			{
				case 0:
					{
						powerR = 4;
						break;
					}
				case 1:
					{
						powerR = 3;
						break;
					}
				case 2:
					{
						powerR = 2;
						break;
					}
				case 3:
					{
						powerR = 1;
						break;
					}
				case 4:
					{
						powerR = 0;
						break;
					}
			}
		}

		private void pictureBox_Click(object sender, EventArgs e)
		{
			// для отрисовки прямоугольника выделения
			// устанавливаю фокус на pictureBox
			if (ClickControl != null)
			{
				// Focus moves only when ClickControl has a subscriber. Focusing pictureBox lets
				// its PreviewKeyDown handler receive the Delete key.
				pictureBox.Focus();
			    ClickControl(this, EventArgs.Empty);
			}
		}

		private void AddDeviceConfig_Paint(object sender, PaintEventArgs e)
		{
			DrawBorder(e.Graphics);
		}
		#endregion
		#region Рисуем прямоугольник выделения
		private void DrawBorder(Graphics g)
		{
			// Draws a 2-pixel frame; subtracting 1 from width and height keeps the right and
			// bottom edges inside the client area.
			g.DrawRectangle(p, ClientRectangle.X, ClientRectangle.X, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
		}
		#endregion
		#region Public Propertyes
		public Byte AdrLo
		{
			// Parses tbAdrLo as a byte. On any parse failure (empty text, non-digits, a value over
			// 255) the box is reset to "1" and 1 is returned, so a read can change the UI. The
			// designer default "0" parses normally and returns 0.
			get 
			{
				byte adrLo = 1;
				try
				{
                    adrLo = Byte.Parse(tbAdrLo.Text);
				}
				catch (Exception)
				{
                    tbAdrLo.Text = "1";
				}
				return adrLo;
			}
			set { tbAdrLo.Text = value.ToString(); }
		}
		public Byte Adr
		{
			get
			{
				// For brv and bur the text holds a range such as "12-19". The part before the dash
				// becomes start, adr0..adr7 become 12..19, the eight buttons are relabelled and
				// adr0 is returned. Without a dash start stays 1, and if the prefix does not
				// parse, startAdrBurBrv from the last set is used. Every read therefore rewrites
				// those fields and labels, but it leaves adr alone.
				if (type == TypeDev.brv || type == TypeDev.bur)
				{
					try
					{
						int start = 1;
						// номер точки
						int index = txtAdr.Text.IndexOf("-");
						if (index > -1) start = Int32.Parse(txtAdr.Text.Substring(0, index));
						
						// устанавливаем значения адресов
						adr0 = start;
						adr1 = start + 1;
						adr2 = start + 2;
						adr3 = start + 3;
						adr4 = start + 4;
						adr5 = start + 5;
						adr6 = start + 6;
						adr7 = start + 7;

						// изменяем значения кнопок в соответствии 
						// с новыми адресами на которые можно сослатся по 20му запросу
						btLed1.Text = adr0.ToString();
						btLed2.Text = adr1.ToString();
						btLed3.Text = adr2.ToString();
						btLed4.Text = adr3.ToString();
						btLed5.Text = adr4.ToString();
						btLed6.Text = adr5.ToString();
						btLed7.Text = adr6.ToString();
						btLed8.Text = adr7.ToString();
					}
					catch (Exception)
					{
						int value = startAdrBurBrv;
						// устанавливаем значения адресов
						adr0 = value;
						adr1 = value + 1;
						adr2 = value + 2;
						adr3 = value + 3;
						adr4 = value + 4;
						adr5 = value + 5;
						adr6 = value + 6;
						adr7 = value + 7;
						// изменяем значения кнопок в соответствии 
						// с новыми адресами на которые можно сослатся по 20му запросу
						btLed1.Text = adr0.ToString();
						btLed2.Text = adr1.ToString();
						btLed3.Text = adr2.ToString();
						btLed4.Text = adr3.ToString();
						btLed5.Text = adr4.ToString();
						btLed6.Text = adr5.ToString();
						btLed7.Text = adr6.ToString();
						btLed8.Text = adr7.ToString();
					}
					// The cast keeps only the low 8 bits of adr0; for example, a text of "300-307"
					// yields 44.
					return (Byte)adr0;
				}
				else
				{
					// Other types parse the whole text. Non-numeric or out-of-range text makes
					// Byte.Parse throw to the caller, and 0 is turned into 1.
					Byte adr = Byte.Parse(txtAdr.Text);
					if (adr == 0) adr = 1;
					return adr;
				}
			}
			set
			{
				// For brv and bur, value becomes the first of eight consecutive addresses. For
				// example, 95 shows "95-102", and because 102 exceeds 99 the box switches to an
				// 8-point font. adr, the address currently worked on, is reset to the range start.
				if (type == TypeDev.brv || type == TypeDev.bur)
				{
					startAdrBurBrv = value; 
					if (value + 7 > 99) txtAdr.Font = new Font("Microsoft Sans Serif", 8F);
					txtAdr.Text = value + "-" + (value + 7);
					// устанавливаем значения адресов
					adr = value;
					adr0 = value;
					adr1 = value + 1;
					adr2 = value + 2;
					adr3 = value + 3;
					adr4 = value + 4;
					adr5 = value + 5;
					adr6 = value + 6;
					adr7 = value + 7;
					// изменяем значения кнопок в соответствии 
					// с новыми адресами на которые можно сослатся по 20му запросу
					btLed1.Text = adr0.ToString();
					btLed2.Text = adr1.ToString();
					btLed3.Text = adr2.ToString();
					btLed4.Text = adr3.ToString();
					btLed5.Text = adr4.ToString();
					btLed6.Text = adr5.ToString();
					btLed7.Text = adr6.ToString();
					btLed8.Text = adr7.ToString();
				}
				else
				txtAdr.Text = value.ToString();
			}
		}
		public Byte AdrBsu
		{
			get
			{
				// There is no fallback here: Byte.Parse exceptions reach the caller. DefConf and
				// BsConf catch them, but DetectedConf does not.
				Byte adrBsu = Byte.Parse(txtAdrBsu.Text);
				return adrBsu;
			}
			set { txtAdrBsu.Text = value.ToString(); }
		}
		public Byte NumR
		{
			get
			{
				// Uses the same parse rule as AdrBsu, with no fallback value.
				Byte numR = Byte.Parse(txtNumR.Text);
				return numR;
			}
			set { txtNumR.Text = value.ToString(); }
		}
		public Color SlaveColor
		{
			// The colour properties pass straight through to the BackColor of the matching text
			// box, so the caller can highlight individual fields.
			get { return txtSlave.BackColor; }
			set { txtSlave.BackColor = value; }
		}
		public Color AdrColor
		{
			get { return txtAdr.BackColor; }
			set { txtAdr.BackColor = value; }
		}
		public Color AdrLoColor
		{
			get { return tbAdrLo.BackColor; }
			set { tbAdrLo.BackColor = value; }
		}
		public Color NumRColor
		{
			get { return txtNumR.BackColor; }
			set { txtNumR.BackColor = value; }
		}
		public Guid IdDevice
		{
			get { return idDevice; }
			set { idDevice = value; }
		}
		public Guid IdMaster
		{
			get { return idMaster; }
			set { idMaster = value; }
		}
		public byte PowerR
		{
			// The getter returns the cached code. The setter only chooses the list entry, and the
			// index-change handler then stores the code. Values above 4 match no case and change
			// nothing.
			get { return powerR; }
			set 
			{
				switch (value)
				{
					case 0:
						{
							cbPowerR.SelectedIndex = 4;
							break;
						}
					case 1:
						{
							cbPowerR.SelectedIndex = 3;
							break;
						}
					case 2:
						{
							cbPowerR.SelectedIndex = 2;
							break;
						}
					case 3:
						{
							cbPowerR.SelectedIndex = 1;
							break;
						}
					case 4:
						{
							cbPowerR.SelectedIndex = 0;
							break;
						}
				}
			}
		}
		public byte Slave
		{
			get
			{
				// On a parse failure the box is reset to "0" and 0 is returned.
				Byte slave = 0;
				try
				{
                    slave = Byte.Parse(txtSlave.Text);
				}
				catch (Exception)
				{
                    txtSlave.Text = "0";
				}
				return slave;
			}
			set { txtSlave.Text = value.ToString(); }
		}
		public bool ChnRMaster
		{
			get { return chnRMaster; }
			set { chnRMaster = value; }
		}
		public TypeDev Type
		{
			get { return type; }
			set
			{
				// Each case sets only the controls it names, and anything it leaves alone keeps
				// what the designer or an earlier type gave it. brv and bur enlarge the picture,
				// hide the radio fields and show the checkbox and the eight address buttons.
				// bsu_ke hides the radio fields but shows no buttons.
				type = value;
				// отредактируем содержимое и размер элемента графики в зависимсоти от типа устройства
				switch (value)
				{
					case TypeDev.brv:
						{
							pictureBox.Size = new Size(170, 130);
							pictureBox.Image = ControlLibrary.Properties.Resources.брв;
							lbAdr.Location = new Point(170, 100);
							lbAdr.Text = "БРВ";
							lbRadio.Visible = false;
							txtAdrBsu.Visible = false;
							txtNumR.Visible = false;
							cbPowerR.Visible = false;
							groupBoxR.Visible = false;
							// режим работы нужен для смены статуса лампочек
							checkBoxDef.Visible = true;
							helpCheckStatus.SetToolTip(checkBoxDef, "Начальное состояние входов");
							helpDevice.SetToolTip(this, "За прием адресов устройством отвечает переключатель s2.1");
							helpPanelAdr.SetToolTip(gBAdr, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed1, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed2, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed3, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed4, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed5, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed6, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed7, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed8, "Адреса устройства");
							gBAdr.Visible = true;
							gBAdr.Location = new Point(138, 2);
							btLed1.Visible = btLed2.Visible = btLed3.Visible = btLed4.Visible =
							btLed5.Visible = btLed6.Visible = btLed7.Visible = btLed8.Visible = true;
							break;
						}
					case TypeDev.bsHl:
						{
							pictureBox.Image = ControlLibrary.Properties.Resources.БС;

							helpAdrLo.SetToolTip(tbAdrLo, "Адрес БС в нижней системе в режиме шлюза");
							helpAdrBsuKe.SetToolTip(txtAdrBsu,"Адрес БСУ-КЕ при опросе по радио каналу");
							break;
						}
					case TypeDev.bsLl:
						{
							helpAdrLo.SetToolTip(tbAdrLo, "Адрес БС в нижней системе в режиме шлюза");
							helpAdrBsuKe.SetToolTip(txtAdrBsu, "Адрес БСУ-КЕ при опросе по радио каналу");
							pictureBox.Image = ControlLibrary.Properties.Resources.БС;
							break;
						}
					case TypeDev.bsu_e:
						{
							helpAdrBsuKe.SetToolTip(txtAdrBsu, "Адрес БСУ-КЕ при опросе по радио каналу");
							pictureBox.Image = ControlLibrary.Properties.Resources.БСУ_Е;
							break;
						}
					case TypeDev.bsu_ke:
						{

							pictureBox.Size = new Size(170, 130);
							pictureBox.Image = ControlLibrary.Properties.Resources.БСУ_КЕ1;
							lbAdr.Location = new Point(25, 30);
							lbAdr.BackColor = Color.White;
							lbAdr.Text = "БСУ-КЕ";
							lbRadio.Visible = false;
							txtAdrBsu.Visible = false;
							txtNumR.Visible = false;
							cbPowerR.Visible = false;
							groupBoxR.Visible = false;
							break;
						}
					case TypeDev.bur:
						{
							pictureBox.Size = new Size(170, 130);
							pictureBox.Image = ControlLibrary.Properties.Resources.бур;
							lbAdr.Location = new Point(170, 100);
							lbAdr.Text = "БУР";
							lbRadio.Visible = false;
							txtAdrBsu.Visible = false;
							txtNumR.Visible = false;
							cbPowerR.Visible = false;
							groupBoxR.Visible = false;
							// режим работы нужен для смены статуса реле
							checkBoxDef.Visible = true;
							helpCheckStatus.SetToolTip(checkBoxDef, "Начальное состояние реле");
							helpDevice.SetToolTip(this, "За прием адресов устройством отвечает переключатель s2.1");
							helpPanelAdr.SetToolTip(gBAdr, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed1, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed2, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed3, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed4, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed5, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed6, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed7, "Адреса устройства");
							helpPanelAdr.SetToolTip(btLed8, "Адреса устройства");
							gBAdr.Visible = true;
							gBAdr.Location = new Point(138, 2);
							btLed1.Visible = btLed2.Visible = btLed3.Visible = btLed4.Visible =
							btLed5.Visible = btLed6.Visible = btLed7.Visible = btLed8.Visible = true;
							break;
						}
					case TypeDev.ch:
						{
							pictureBox.Image = ControlLibrary.Properties.Resources.CH;
							helpAdrBsuKe.SetToolTip(txtAdrBsu, "Адрес БСУ-КЕ при опросе по радио каналу");
							break;
						}
					case TypeDev.co:
						{
							pictureBox.Image = ControlLibrary.Properties.Resources.CO;
							helpAdrBsuKe.SetToolTip(txtAdrBsu, "Адрес БСУ-КЕ при опросе по радио каналу");
							break;
						}
					case TypeDev.pd_e:
						{
							pictureBox.Image = ControlLibrary.Properties.Resources.ПД_Е;
							helpAdrBsuKe.SetToolTip(txtAdrBsu, "Адрес БСУ-КЕ при опросе по радио каналу");
							break;
						}
				}

			}
		}
		#endregion


		#region Public Event

		// событие для отрисовки прямоугольника выделения
		public event EventHandler ClickControl;
		// событие перемещения элемента по форме
		public event MouseEventHandler MouseMoveControl;
		public event PreviewKeyDownEventHandler UserPreviewKeyDown;
		// событие для удаления по кнопке delete
		public event EventHandler DelClick;
		#endregion

		#region Write Data NEW
		/// <summary>
		/// Phase counters for GetData: count flips between 1 and 2 on each write-mode call, and
		/// countBurBrv flips on each brv/bur read phase.
		/// </summary>
		int count = 1;
		int countBurBrv = 1;
		/// <summary>
		/// Fixed payloads for the two read requests that GetData alternates between.
		/// </summary>
		readonly byte[] sendData20 = { 0, 0, 0, 0x0A };
		readonly byte[] sendData16 = { 0, 0x0A, 0, 0x08 };

		public byte[] GetData
		{
			// Every read of this property builds one frame and advances state, so it should be
			// read once per exchange. With commandIndex 0 the calls alternate: on the first call
			// count becomes 2 and the frame comes from WriteConfDev; on the second call count
			// becomes 1 and a read frame is returned; and so on.
			get
			{
				// Returned as {0} when commandIndex matches no case.
				byte[] data = { 0 };
				Modbus modbus = new Modbus();
				switch (commandIndex)
				{
					#region Создание события для команд записи
					case 0:
						{
							count = count == 1 ? 2 : 1;

							if (count % 2 == 0)
							{
								data = WriteConfDev();

							}
							else if (count % 2 == 1)
							{
								if (type == TypeDev.bsu_ke)
								{
									// bsu_ke is read with its own fixed payload at the address
									// parsed from txtAdr.
									data = modbus.getFirmCommand(3, new byte[] {0, 0, 0, 0x1D }, Adr);
								}
								else if (type == TypeDev.brv || type == TypeDev.bur)
								{
									// brv/bur read phases alternate. An odd countBurBrv, or no
									// stored resultData20 whose index 6 equals adr, gives the
									// sendData20 request; an even countBurBrv with such a reply
									// gives sendData16. Trace from start: the first read phase
									// sets countBurBrv to 2 but still sends sendData20 while
									// resultData20 is null, the next sets it to 1 and sends
									// sendData20, and the one after sends sendData16 once a
									// matching reply is stored.
									countBurBrv = countBurBrv == 1 ? 2 : 1;
									if (countBurBrv % 2 == 1 || resultData20 == null || resultData20[6] != adr)
									{
										data = modbus.getFirmCommand(3, sendData20, (byte)adr);
									}
									else if (countBurBrv % 2 == 0 && resultData20 != null && resultData20[6] == adr)
									{
										data = modbus.getFirmCommand(3, sendData16, (byte)adr);
									}
								}
								else
								{
									data = modbus.getFirmCommand(3, sendData20, Adr);
								}
							}
							break;
						}
					#endregion

					#region Создание события для чтения
					case 1:
						{
							// In read mode brv/bur first try to step to the next address. count
							// keeps its value, so the request kind stays the same from call to
							// call.
							if (type == TypeDev.brv || type == TypeDev.bur) SetNextAdr();
							count = count == 1 ? 1 : 2;
							if (count % 2 == 1) data = modbus.getFirmCommand(3, sendData20, Adr);
							else if (count % 2 == 0) data = modbus.getFirmCommand(3, sendData16, Adr);
							break;
						}
					#endregion
				}
				return data;
			}
		}
		#endregion

		#region Public Methods
		public string Master
		{
			get
			{
				string master = "";
				try
				{
					master = txtMaster.Text;
				}
				catch (Exception)
				{
					txtMaster.Text = "";
				}
				return master;
			}
			set
			{
				// Recognised mode strings set the border pen and the mode label; any other string
				// is ignored and changes neither. Only the radio gateway mode enables groupBoxR
				// here. The gateway and repeater modes attach cMenu and the Radio ON/OFF handlers,
				// and each such set attaches those handlers once more.
				switch(value)
				{
					case "Мастер":
					case "Радио мастер":
						{
							p = new Pen(Color.Green, 2);
							txtMaster.Text = value;
						    break;
						}
					case "Ведущий":
						{
							p = new Pen(Color.Green, 2);
							txtMaster.Text = value;
							break;
						}
					case "Ведомый":
						{
							p = new Pen(Color.Blue, 2);  
							txtMaster.Text = value;
							break;
						}
					case "Проводной мастершлюз":
						{
							p = new Pen(Color.Yellow, 2);
							txtMaster.Text = value;
							break;
						}
					case "Радио мастершлюз":
						{
							groupBoxR.Enabled = true;
							p = new Pen(Color.YellowGreen, 2);
							txtMaster.Text = value;
							break;
						}
					case "Шлюз":
						{
							p = new Pen(Color.Brown, 2);
							txtMaster.Text = value;
							// режим работы шлюзa
							checkBoxDef.Visible = true;
							helpInfo.SetToolTip(checkBoxDef, "off - верхняя система, on - нижняя система");
							// радиомейнр - всплывающее меню при нажатии кнопки
							pictureBox.ContextMenuStrip = cMenu;
							btOffR.Click += new EventHandler(btOffR_Click);
							btOnR.Click += new EventHandler(btOnR_Click);
							break;
						}
					case "Ретранслятор":
						{
							p = new Pen(Color.Chocolate, 2);
							txtMaster.Text = value;
							// радиомейнр - всплывающее меню при нажатии кнопки
							pictureBox.ContextMenuStrip = cMenu;
							btOffR.Click += new EventHandler(btOffR_Click);
							btOnR.Click += new EventHandler(btOnR_Click);
							break;
						}
				}
			}
		}

		/// <summary>
		/// The Radio ON/OFF menu items toggle power selection and, through Radio, the whole radio
		/// group.
		/// </summary>
		void btOnR_Click(object sender, EventArgs e)
		{
			cbPowerR.Enabled = true;
			Radio = true;
		}

		void btOffR_Click(object sender, EventArgs e)
		{
			cbPowerR.Enabled = false;
			Radio = false;
		}

		public bool FocusColor
		{
			get { return focusDev; }
			// true paints the control coral. false resets the brv/bur address buttons to silver,
			// which clears the green marks set by SetNextAdr, and then resets the background.
			set
			{
				focusDev = value;
				// для нужд выделения активного устройства
				if (value) BackColor = Color.Coral;
				else
				{
					if (Type == TypeDev.brv || Type == TypeDev.bur)
					{
						btLed1.BackColor = Color.Silver;
						btLed2.BackColor = Color.Silver;
						btLed3.BackColor = Color.Silver;
						btLed4.BackColor = Color.Silver;
						btLed5.BackColor = Color.Silver;
						btLed6.BackColor = Color.Silver;
						btLed7.BackColor = Color.Silver;
						btLed8.BackColor = Color.Silver;
					}
					BackColor = Color.FromName("Sylver");
				}

			}
		}
		public bool Radio
		{
			get { return radio; }
			set 
			{ 
				// Enabling or disabling the group also covers its channel field and power list.
				groupBoxR.Enabled = value;
				radio = value;
			}
		}
		public byte Channel
		{
			get { return channel; }
			set { channel = value; }
		}
		public byte IndexBranch
		{
			get { return indexBranch; }
			set { indexBranch = value; }
		}
		/// <summary>
		/// Read-only flag that DetectedConf sets once a stored reply pair matches the entered
		/// values; nothing in this class sets it back to false.
		/// </summary>
		public bool IsOkWrite
		{
			get { return isOkWrite; }
		}
		public int LocationGetX
		{
			get { return Location.X; }
		}
		public int LocationGetY
		{
			get { return Location.Y; }
		}
		public void LocationSet(int x, int y)
		{
			Location = new Point(x, y);
		}
		public void DecodeData(byte[] data)
		{
			// Null frames and frames that fail the CRC are dropped. Index 2 picks the slot: 20
			// replaces resultData20, 16 replaces resultData16, and any other value is ignored.
			// DetectedConf runs as soon as both slots are filled and again after every later
			// accepted frame, pairing the newest reply of each kind.
			if (data != null && getCrc(data))
			{
				if (data[2] == 20)
				{
					resultData20 = data;
					if (resultData16 != null) DetectedConf();
				}
				else if (data[2] == 16)
				{
					resultData16 = data;
					if (resultData20 != null) DetectedConf();
				}
			}
		}
		#endregion

		#region Private
		// Запись в устройство
		private byte[] WriteConfDev()
		{
			// Returns {1} for a type outside the listed cases. bsHl and bsLl share BsConf, bur and
			// brv share ConfBrvBur, and bsu_e, ch, co and pd_e all use DefConf.
			byte[] result = { 1 };
			switch (type)
			{
				case TypeDev.bsHl:
				case TypeDev.bsLl:
					{
						result = BsConf();
						break;
					}
				case TypeDev.bsu_e:
					{
						result = DefConf();
						break;
					}
				case TypeDev.bsu_ke:
					{
						result = WriteAdrBsu_ke();
						break;
					}
				case TypeDev.bur:
				case TypeDev.brv:
					{
						result = ConfBrvBur();
						break;
					}
				case TypeDev.ch:
					{
						result = DefConf();
						break;
					}
				case TypeDev.co:
					{
						result = DefConf();
						break;
					}
				case TypeDev.pd_e:
					{
						result = DefConf();
						break;
					}
			}
			return result;
		}
		// Запись в устройство БРВ-БУР
		private byte[] ConfBrvBur()
		{
			byte[] result = { 1 };
			try
			{
				Modbus modbus = new Modbus();
				// The device counts as already answering at adr only if both stored replies are
				// longer than 6 bytes and carry adr, resultData20 at index 6 and resultData16 at
				// index 0. In that case the checkbox state is written to that address; otherwise a
				// frame carrying adr is sent to address 0.
				if (resultData20 != null && resultData20.Length > 6 && resultData20[6] == adr &&
					resultData16 != null && resultData16.Length > 6 && resultData16[0] == adr)
				{
					byte defStatus = checkBoxDef.Checked ? (byte)1 : (byte)0;
					// If the device already reports the wanted state at index 4, SetNextAdr may
					// move adr on, provided its own index-0 checks pass. The frame below is then
					// addressed to the new adr; for example, adr 12 in the range 12..19 becomes
					// 13.
					if (resultData16[4] == (byte)defStatus) SetNextAdr();
					result = new byte[] {0, 0xA, 0, 1, 2, 0, defStatus };
					result = modbus.getFirmCommand(0x10, result, (byte)adr);
				}
				else
				{
					result = new byte[] { 0, 0x1E, 0, 4, 8, 1, (byte)adr, 0xAA, 0xCC, 3, 0, 1, 0 };
					result = modbus.getFirmCommand(0x10, result, 0);
				}
				return result;
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
				return new byte[] { 0 };
			}
		}
		// Запись в устройства БСУ-Е, CH, CO, PD_E
		private byte[] DefConf()
		{
			try
			{
				// The values come from the property getters, so bad AdrBsu, NumR or Adr text
				// throws inside the try, shows the error and returns {0}. Adr turns 0 into 1
				// first, and Slave fills the last two slots.
				byte[] command = new byte[] { 0, 0x1E, 0, 0x04, 0x08, AdrBsu, Adr, 0xAA, 0xCC,
                                      PowerR, NumR, Slave, Slave};
				Modbus modbus = new Modbus();
				return modbus.getFirmCommand(0x10, command, 0);
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
				return new byte[] { 0 };
			}

		}
		// Запись в устройства БС
		private byte[] BsConf()
		{
			try
			{
				byte[] command;
				// When checked, AdrLo goes where DefConf puts Adr; otherwise Adr is used. Unlike
				// DefConf, the last slot is always 0.
				if (checkBoxDef.Checked)
				{
					command = new byte[] { 0, 0x1E, 0, 0x04, 0x08, AdrBsu, AdrLo, 0xAA, 0xCC,
                                      PowerR, NumR, Slave, 0};
				} 
				else
				{
					command = new byte[] { 0, 0x1E, 0, 0x04, 0x08, AdrBsu, Adr, 0xAA, 0xCC,
                                      PowerR, NumR, Slave, 0};
				}
				Modbus modbus = new Modbus();
				return modbus.getFirmCommand(0x10, command, 0);
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
				return new byte[] { 0 };
			}
		}
		// При получении данных производим анализ на corectity
		void DetectedConf()
		{
			// Reads fixed offsets from the stored replies and compares them with the current UI
			// values. The comparison calls Adr, AdrBsu, Slave, PowerR and NumR in that order,
			// stopping at the first mismatch. A non-numeric AdrBsu or NumR text can therefore
			// throw out of DecodeData, and for brv/bur the Adr read also relabels the address
			// buttons.
			int serNum = (resultData20[9] << 8) + resultData20[10];
			byte adrKe = resultData20[5];
			byte addrConf = resultData20[6];
			byte slaveAdr = resultData16[7];
			byte powerRadio = resultData16[9];
			byte numRadio = resultData16[10];
			if (addrConf == Adr && adrKe == AdrBsu && slaveAdr == Slave && powerRadio == PowerR && numRadio == NumR)
			{
				isOkWrite = true;
			}
		}
		// Запись в устройство БСУ_КЕ
		private byte[] WriteAdrBsu_ke()
		{
			// Получаем данные из TextBox
			try
			{
				byte[] command;
				// Accepts 1 to 249. "0" or "250" shows a warning and returns {0}, while "abc" or
				// "300" fails in Byte.Parse and is reported through the catch. Valid frames are
				// addressed to 1.
				byte addr = Byte.Parse(txtAdr.Text);
				if (addr > 0 && addr < 250)
				{
					// Формируем массив отправки
					command = new byte[] { 0x00, 0x01, 0x00, 0x01, 0x02, 0x00, addr };
					Modbus modbus = new Modbus();
					return modbus.getFirmCommand(0x10, command, (byte)1);
				}
				else
				{
					MessageService.ShowExclamation("Не корректный адрес");
					return new byte[] { 0 };
				}
			}
			catch (Exception e)
			{
				MessageService.ShowError(e.Message);
				return new byte[] { 0 };
			}
		}
		// проверка crc
		bool getCrc(byte[] mdbBuf)
		{
			// Standard Modbus CRC-16 over every byte except the last two: start at 0xFFFF and
			// shift each bit in, least significant first, with the reflected polynomial 0xA001.
			// The last two bytes must hold the CRC low byte, then the high byte. A two-byte frame
			// has no data, so it passes only as FF FF.
			UInt16 crc = 0xFFFF;
			byte ch;

			for (int i = 0; i < mdbBuf.Length - 2; i++)
			{
				ch = mdbBuf[i];
				for (int j = 0; j < 8; j++)
				{
					// XORing bit 0 of ch before each shift gives the same result as XORing the
					// whole byte once before the eight shifts.
					crc ^= (UInt16)(ch & 0x01);
					if ((crc & 0x0001) != 0)
						crc = (UInt16)((crc >> 1) ^ 0xA001);
					else
						crc = (UInt16)(crc >> 1);
					ch >>= 1;
				}
			}
			return (mdbBuf[mdbBuf.Length - 2] == (crc & 0x00FF) && mdbBuf[mdbBuf.Length - 1] == ((crc >> 8) & 0x00FF));
		}
		// Создание нового адреса для экрана
		// textBox определяет адреса из кнопок от ex01 до ex08
		private void SetNextAdr()
		{
			// Acts only when both stored replies start with adr. The button whose address equals
			// that byte turns green, and its text turns blue when resultData16[4] is 1 or black
			// when it is 0. adr then steps forward and wraps: with adr0 12 and adr7 19, adr 18
			// becomes 19 and 19 becomes 12.
			if (resultData20 != null && resultData20[0] == adr && resultData16 != null && resultData16[0] == adr)
			{
				// устанавливаем цвет для Led lamp
				if (adr0 == resultData20[0]) btLed1.BackColor = Color.Green;
				if (adr1 == resultData20[0]) btLed2.BackColor = Color.Green;
				if (adr2 == resultData20[0]) btLed3.BackColor = Color.Green;
				if (adr3 == resultData20[0]) btLed4.BackColor = Color.Green;
				if (adr4 == resultData20[0]) btLed5.BackColor = Color.Green;
				if (adr5 == resultData20[0]) btLed6.BackColor = Color.Green;
				if (adr6 == resultData20[0]) btLed7.BackColor = Color.Green;
				if (adr7 == resultData20[0]) btLed8.BackColor = Color.Green;
				// изменяем цвет текста при записи нужного элемента

				if (resultData16[0] == adr0 && resultData16[4] == 1) btLed1.ForeColor = Color.Blue;
				else if (resultData16[0] == adr0 && resultData16[4] == 0) btLed1.ForeColor = Color.Black;
				if (resultData16[0] == adr1 && resultData16[4] == 1) btLed2.ForeColor = Color.Blue;
				else if (resultData16[0] == adr1 && resultData16[4] == 0) btLed2.ForeColor = Color.Black;
				if (resultData16[0] == adr2 && resultData16[4] == 1) btLed3.ForeColor = Color.Blue;
				else if (resultData16[0] == adr2 && resultData16[4] == 0) btLed3.ForeColor = Color.Black;
				if (resultData16[0] == adr3 && resultData16[4] == 1) btLed4.ForeColor = Color.Blue;
				else if (resultData16[0] == adr3 && resultData16[4] == 0) btLed4.ForeColor = Color.Black;
				if (resultData16[0] == adr4 && resultData16[4] == 1) btLed5.ForeColor = Color.Blue;
				else if (resultData16[0] == adr4 && resultData16[4] == 0) btLed5.ForeColor = Color.Black;
				if (resultData16[0] == adr5 && resultData16[4] == 1) btLed6.ForeColor = Color.Blue;
				else if (resultData16[0] == adr5 && resultData16[4] == 0) btLed6.ForeColor = Color.Black;
				if (resultData16[0] == adr6 && resultData16[4] == 1) btLed7.ForeColor = Color.Blue;
				else if (resultData16[0] == adr6 && resultData16[4] == 0) btLed7.ForeColor = Color.Black;
				if (resultData16[0] == adr7 && resultData16[4] == 1) btLed8.ForeColor = Color.Blue;
				else if (resultData16[0] == adr7 && resultData16[4] == 0) btLed8.ForeColor = Color.Black;
				
				adr = adr < adr7 ? (byte)(adr + 1) : adr0;
			}
		}
		#endregion
	#region перенесенный код для переноса в Компонент

	/// <summary>
	/// The address currently being configured, kept within adr0..adr7 by SetNextAdr. GetData and
	/// ConfBrvBur address their frames with it, and the Adr setter resets it to the range start.
	/// </summary>
	public int adr = 1; // адрес точки 
	int adr0 = 1; // адреса пользователя 
	int adr1 = 2; // адреса пользователя 
	int adr2 = 3; // адреса пользователя 
	int adr3 = 4; // адреса пользователя 
	int adr4 = 5; // адреса пользователя 
	int adr5 = 6; // адреса пользователя 
	int adr6 = 7; // адреса пользователя 
	int adr7 = 8; // адреса пользователя 
	/// <summary>
	/// Last range start given to the Adr setter; the Adr getter falls back to it when the text does
	/// not parse.
	/// </summary>
	int startAdrBurBrv = 1;
	/// <summary>
	/// Starts at 3 so that it matches cbPowerR index 1, selected in the constructor.
	/// </summary>
	byte powerR = 3; // мощность вывода
	bool radio = false;// радио выключено
	byte channel = 99;
	byte indexBranch = 0;
	bool chnRMaster = false;// признак работы до мастершлюза
	bool isOkWrite = false;// переменная отвечает за статус записи конфигурации в устройство
	/// <summary>
	/// Chooses the GetData branch, 0 or 1; it starts at 0.
	/// </summary>
	int commandIndex = 0;
	bool focusDev = false;// признак активности устройства

	#endregion

	#region Version 2 (спрятать пользовательские контролы, решается сменой типа)
	private System.Windows.Forms.PictureBox pictureBox;
	private System.Windows.Forms.Label lbSlave;
	private System.Windows.Forms.Label lbRadio;
	private System.Windows.Forms.Label lbAdr;
	/// <summary>
	/// textBox1, textBox2 and label1 are fixed captions; only the other text boxes hold values that
	/// the properties parse.
	/// </summary>
	private System.Windows.Forms.TextBox textBox1;
	private System.Windows.Forms.TextBox txtMaster;
	private System.Windows.Forms.GroupBox groupBoxR;
	private System.Windows.Forms.TextBox txtAdr;
	private System.Windows.Forms.TextBox txtNumR;
	private System.Windows.Forms.TextBox txtSlave;
	private System.Windows.Forms.ComboBox cbPowerR;
	private System.Windows.Forms.TextBox txtAdrBsu;
	private System.Windows.Forms.TextBox textBox2;
	private System.Windows.Forms.CheckBox checkBoxDef;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox tbAdrLo;
	private System.Windows.Forms.ContextMenuStrip cMenu;
	private System.Windows.Forms.ToolStripMenuItem btOnR;
	private System.Windows.Forms.ToolStripMenuItem btOffR;
	private System.Windows.Forms.Button btLed1;
	private System.Windows.Forms.Button btLed2;
	private System.Windows.Forms.Button btLed3;
	private System.Windows.Forms.Button btLed4;
	private System.Windows.Forms.Button btLed8;
	private System.Windows.Forms.Button btLed7;
	private System.Windows.Forms.Button btLed6;
	private System.Windows.Forms.Button btLed5;
	private System.Windows.Forms.GroupBox gBAdr;
	private System.ComponentModel.IContainer components = null;
	#endregion

	#region Component Designer generated code
	/// <summary>
	/// Disposes the designer container, which owns cMenu; base Dispose releases the child controls
	/// held in Controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout: builds the default 200×163 control with the picture on the left and the
	/// entry fields on the right. The checkbox, the address group and its eight buttons start
	/// hidden until the Type or Master setter shows them.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		lbSlave = new Label();
		lbRadio = new Label();
		lbAdr = new Label();
		textBox1 = new TextBox();
		txtMaster = new TextBox();
		groupBoxR = new GroupBox();
		cbPowerR = new ComboBox();
		txtNumR = new TextBox();
		txtAdr = new TextBox();
		txtSlave = new TextBox();
		txtAdrBsu = new TextBox();
		textBox2 = new TextBox();
		checkBoxDef = new CheckBox();
		label1 = new Label();
		tbAdrLo = new TextBox();
		cMenu = new ContextMenuStrip(components);
		btOnR = new ToolStripMenuItem();
		btOffR = new ToolStripMenuItem();
		btLed1 = new Button();
		btLed2 = new Button();
		btLed3 = new Button();
		btLed4 = new Button();
		btLed8 = new Button();
		btLed7 = new Button();
		btLed6 = new Button();
		btLed5 = new Button();
		gBAdr = new GroupBox();
		pictureBox = new PictureBox();
		groupBoxR.SuspendLayout();
		cMenu.SuspendLayout();
		gBAdr.SuspendLayout();
		((ISupportInitialize)pictureBox).BeginInit();
		SuspendLayout();
		// 
		// lbSlave
		// 
		lbSlave.AutoSize = true;
		lbSlave.Location = new Point(112, 119);
		lbSlave.Name = "lbSlave";
		lbSlave.Size = new Size(56, 13);
		lbSlave.TabIndex = 12;
		lbSlave.Text = "Ведомых:";
		// 
		// lbRadio
		// 
		lbRadio.AutoSize = true;
		lbRadio.Location = new Point(2, 17);
		lbRadio.Name = "lbRadio";
		lbRadio.Size = new Size(41, 13);
		lbRadio.TabIndex = 12;
		lbRadio.Text = "Канал:";
		// 
		// lbAdr
		// 
		lbAdr.AutoSize = true;
		lbAdr.Location = new Point(113, 78);
		lbAdr.Name = "lbAdr";
		lbAdr.Size = new Size(49, 13);
		lbAdr.TabIndex = 12;
		lbAdr.Text = "БСУ-КЕ:";
		// 
		// textBox1
		// 
		textBox1.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		textBox1.Location = new Point(5, 116);
		textBox1.Name = "textBox1";
		textBox1.ReadOnly = true;
		textBox1.Size = new Size(59, 23);
		textBox1.TabIndex = 13;
		textBox1.Text = "Адрес:";
		// 
		// txtMaster
		// 
		txtMaster.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		txtMaster.Location = new Point(88, 139);
		txtMaster.Name = "txtMaster";
		txtMaster.ReadOnly = true;
		txtMaster.Size = new Size(107, 20);
		txtMaster.TabIndex = 13;
		// 
		// groupBoxR
		// 
		groupBoxR.Controls.Add(cbPowerR);
		groupBoxR.Controls.Add(txtNumR);
		groupBoxR.Controls.Add(lbRadio);
		groupBoxR.Location = new Point(113, 2);
		groupBoxR.Name = "groupBoxR";
		groupBoxR.Size = new Size(84, 66);
		groupBoxR.TabIndex = 15;
		groupBoxR.TabStop = false;
		groupBoxR.Text = "Радио";
		// 
		// cbPowerR
		// 
		cbPowerR.DropDownStyle = ComboBoxStyle.DropDownList;
		cbPowerR.FlatStyle = FlatStyle.Flat;
		cbPowerR.FormattingEnabled = true;
		cbPowerR.Location = new Point(16, 39);
		cbPowerR.Name = "cbPowerR";
		cbPowerR.Size = new Size(65, 21);
		cbPowerR.TabIndex = 18;
		// 
		// txtNumR
		// 
		txtNumR.Location = new Point(39, 13);
		txtNumR.Name = "txtNumR";
		txtNumR.Size = new Size(42, 20);
		txtNumR.TabIndex = 17;
		txtNumR.Text = "0";
		// 
		// txtAdr
		// 
		txtAdr.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		txtAdr.Location = new Point(64, 116);
		txtAdr.Name = "txtAdr";
		txtAdr.Size = new Size(45, 23);
		txtAdr.TabIndex = 13;
		txtAdr.Text = "0";
		// 
		// txtSlave
		// 
		txtSlave.Location = new Point(163, 116);
		txtSlave.Name = "txtSlave";
		txtSlave.Size = new Size(33, 20);
		txtSlave.TabIndex = 16;
		txtSlave.Text = "0";
		// 
		// txtAdrBsu
		// 
		txtAdrBsu.Location = new Point(163, 74);
		txtAdrBsu.Name = "txtAdrBsu";
		txtAdrBsu.Size = new Size(33, 20);
		txtAdrBsu.TabIndex = 17;
		txtAdrBsu.Text = "0";
		// 
		// textBox2
		// 
		textBox2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		textBox2.Location = new Point(5, 139);
		textBox2.Name = "textBox2";
		textBox2.ReadOnly = true;
		textBox2.Size = new Size(83, 20);
		textBox2.TabIndex = 13;
		textBox2.Text = "Режим работы:";
		// 
		// checkBoxDef
		// 
		checkBoxDef.AutoSize = true;
		checkBoxDef.Location = new Point(7, 6);
		checkBoxDef.Name = "checkBoxDef";
		checkBoxDef.Size = new Size(55, 17);
		checkBoxDef.TabIndex = 18;
		checkBoxDef.Text = "on/off";
		checkBoxDef.UseVisualStyleBackColor = true;
		checkBoxDef.Visible = false;
		// 
		// label1
		// 
		label1.AutoSize = true;
		label1.Location = new Point(112, 99);
		label1.Name = "label1";
		label1.Size = new Size(50, 13);
		label1.TabIndex = 12;
		label1.Text = "Адрес 2:";
		// 
		// tbAdrLo
		// 
		tbAdrLo.Location = new Point(163, 95);
		tbAdrLo.Name = "tbAdrLo";
		tbAdrLo.Size = new Size(33, 20);
		tbAdrLo.TabIndex = 17;
		tbAdrLo.Text = "0";
		// 
		// cMenu
		// 
		cMenu.Items.AddRange(new ToolStripItem[] { btOnR, btOffR });
		cMenu.Name = "cMenu";
		cMenu.Size = new Size(132, 48);
		// 
		// btOnR
		// 
		btOnR.Name = "btOnR";
		btOnR.Size = new Size(131, 22);
		btOnR.Text = "Радио ON";
		// 
		// btOffR
		// 
		btOffR.Name = "btOffR";
		btOffR.Size = new Size(131, 22);
		btOffR.Text = "Радио OFF";
		// 
		// btLed1
		// 
		btLed1.FlatStyle = FlatStyle.Popup;
		btLed1.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed1.Location = new Point(1, 7);
		btLed1.Name = "btLed1";
		btLed1.Size = new Size(28, 20);
		btLed1.TabIndex = 19;
		btLed1.Text = "1";
		btLed1.UseVisualStyleBackColor = true;
		btLed1.Visible = false;
		// 
		// btLed2
		// 
		btLed2.FlatStyle = FlatStyle.Popup;
		btLed2.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed2.Location = new Point(30, 7);
		btLed2.Name = "btLed2";
		btLed2.Size = new Size(28, 20);
		btLed2.TabIndex = 20;
		btLed2.Text = "2";
		btLed2.UseVisualStyleBackColor = true;
		btLed2.Visible = false;
		// 
		// btLed3
		// 
		btLed3.FlatStyle = FlatStyle.Popup;
		btLed3.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed3.Location = new Point(1, 26);
		btLed3.Name = "btLed3";
		btLed3.Size = new Size(28, 20);
		btLed3.TabIndex = 21;
		btLed3.Text = "3";
		btLed3.UseVisualStyleBackColor = true;
		btLed3.Visible = false;
		// 
		// btLed4
		// 
		btLed4.FlatStyle = FlatStyle.Popup;
		btLed4.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed4.Location = new Point(30, 26);
		btLed4.Name = "btLed4";
		btLed4.Size = new Size(28, 20);
		btLed4.TabIndex = 22;
		btLed4.Text = "4";
		btLed4.UseVisualStyleBackColor = true;
		btLed4.Visible = false;
		// 
		// btLed8
		// 
		btLed8.FlatStyle = FlatStyle.Popup;
		btLed8.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed8.Location = new Point(30, 64);
		btLed8.Name = "btLed8";
		btLed8.Size = new Size(28, 20);
		btLed8.TabIndex = 26;
		btLed8.Text = "8";
		btLed8.UseVisualStyleBackColor = true;
		btLed8.Visible = false;
		// 
		// btLed7
		// 
		btLed7.FlatStyle = FlatStyle.Popup;
		btLed7.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed7.Location = new Point(1, 64);
		btLed7.Name = "btLed7";
		btLed7.Size = new Size(28, 20);
		btLed7.TabIndex = 25;
		btLed7.Text = "7";
		btLed7.UseVisualStyleBackColor = true;
		btLed7.Visible = false;
		// 
		// btLed6
		// 
		btLed6.FlatStyle = FlatStyle.Popup;
		btLed6.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed6.Location = new Point(30, 45);
		btLed6.Name = "btLed6";
		btLed6.Size = new Size(28, 20);
		btLed6.TabIndex = 24;
		btLed6.Text = "6";
		btLed6.UseVisualStyleBackColor = true;
		btLed6.Visible = false;
		// 
		// btLed5
		// 
		btLed5.FlatStyle = FlatStyle.Popup;
		btLed5.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		btLed5.Location = new Point(1, 45);
		btLed5.Name = "btLed5";
		btLed5.Size = new Size(28, 20);
		btLed5.TabIndex = 23;
		btLed5.Text = "5";
		btLed5.UseVisualStyleBackColor = true;
		btLed5.Visible = false;
		// 
		// gBAdr
		// 
		gBAdr.Controls.Add(btLed4);
		gBAdr.Controls.Add(btLed5);
		gBAdr.Controls.Add(btLed8);
		gBAdr.Controls.Add(btLed6);
		gBAdr.Controls.Add(btLed1);
		gBAdr.Controls.Add(btLed3);
		gBAdr.Controls.Add(btLed2);
		gBAdr.Controls.Add(btLed7);
		gBAdr.Location = new Point(55, 8);
		gBAdr.Name = "gBAdr";
		gBAdr.Size = new Size(60, 86);
		gBAdr.TabIndex = 27;
		gBAdr.TabStop = false;
		gBAdr.Text = "-";
		gBAdr.Visible = false;
		// 
		// pictureBox
		// 
		pictureBox.Location = new Point(2, 1);
		pictureBox.Name = "pictureBox";
		pictureBox.Size = new Size(110, 160);
		pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		pictureBox.TabIndex = 0;
		pictureBox.TabStop = false;
		// 
		// AddDeviceConfig
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(gBAdr);
		Controls.Add(checkBoxDef);
		Controls.Add(tbAdrLo);
		Controls.Add(txtAdrBsu);
		Controls.Add(txtSlave);
		Controls.Add(groupBoxR);
		Controls.Add(textBox2);
		Controls.Add(txtMaster);
		Controls.Add(txtAdr);
		Controls.Add(textBox1);
		Controls.Add(label1);
		Controls.Add(lbSlave);
		Controls.Add(lbAdr);
		Controls.Add(pictureBox);
		Name = "AddDeviceConfig";
		Size = new Size(200, 163);
		groupBoxR.ResumeLayout(false);
		groupBoxR.PerformLayout();
		cMenu.ResumeLayout(false);
		gBAdr.ResumeLayout(false);
		((ISupportInitialize)pictureBox).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
	#endregion
	}
}
