/*
 * Wraps a picture box and a name label as a SCADA form element. Drag and click events from the
 * picture box, and drag events on the control itself, are passed on to public events.
 * UpdateControl takes the settings from a ScadaObjForm, keeps that object, loads the image and
 * raises EventUpdate. UpdateData writes location, size and name back to the same object, so
 * UpdateControl must be called first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScadaProj
{
    /// <summary>
    /// Пользовательский контрол для SCADA.
    /// </summary>
    public partial class pnForm : UserControl, IUserControl
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public pnForm()
        {
            InitializeComponent();
            pb.DragEnter += new DragEventHandler(pb_DragEnter);
            pb.DragDrop += new DragEventHandler(pb_DragDrop);
            pb.MouseClick += new MouseEventHandler(pb_MouseClick);
            // Drag events on the control's own area reach the same handlers, but with the control
            // as sender instead of the picture box.
            this.DragEnter += new DragEventHandler(pb_DragEnter);
            this.DragDrop += new DragEventHandler(pb_DragDrop);
        }
        /// <summary>
        /// События формы.
        /// </summary>
        public event DragEventHandler DragEnterUser;
        public event DragEventHandler DragDropUser;
        public event MouseEventHandler MouseClickUser;
        public event EventHandler EventUpdate;
        /// <summary>
        /// Отработка событий от формы.
        /// </summary>
        private void pb_MouseClick(object sender, MouseEventArgs e)
        {
            // Mouse clicks come only from the picture box, so subscribers receive it as sender.
            if (MouseClickUser != null) MouseClickUser(sender, e);
        }
        private void pb_DragDrop(object sender, DragEventArgs e)
        {
            if (DragDropUser != null) DragDropUser(sender, e);
        }
        private void pb_DragEnter(object sender, DragEventArgs e)
        {
            if (DragEnterUser != null) DragEnterUser(sender, e);
        }

        #region ISCADA_Object: Свойства Property, Метод UpdateControl

        private bool lightView = false;
        /// <summary> Плоский вид формы. </summary>
        public bool LightView
        {
            get { return lightView; }
            set { lightView = value; }
        }

        public bool BlockLocation { get; set; }

        public ScadaObjForm MyForm { get; private set; }
        /// <summary> Добавление пользовательских контролов. </summary>
        public Control.ControlCollection ControlsUser { get { return pb.Controls; } }
        /// <summary> Добавление пользовательских контролов. </summary>
        public void ControlsUserAdd(Control myControl)
        {
            pb.Controls.Add(myControl);
        }
        /// <summary> Очистка пользовательских контролов. </summary>
        public void ControlsUserClear()
        {
            pb.Controls.Clear();
        }
        ///<summary>Ссылка на заполнение.</summary>
        private System.Drawing.Pen pen = new System.Drawing.Pen(Color.Silver, 2);
        public String PathImage { get; set; }
        public bool StartForm { get; set; }
        public Guid IdDev { get { return idDev; } set { idDev = value; } }
        private Guid idDev;
        public PictureBox Pb { get { return pb; } }
        /// <summary>
        /// This property hides the inherited control name: within this class, including the
        /// designer code, Name reads and writes the label text.
        /// </summary>
        public String Name { get { return lbName.Text; } set { lbName.Text = value; } }
        public TypeObjScada Dev { get { return dev; } set { dev = value; } }
        private TypeObjScada dev;
        public Image ImageDev { get { return pb.Image; } set { pb.Image = value; } }
        public Size SizeImage { get { return pb.Size; } }
        /// <summary>
        /// Assignments are ignored, and the value always comes from the control's own Location.
        /// </summary>
        public Point LocationDev { get { return this.Location; } set { } }
        /// <summary>
        /// Only the picture box is resized, and with AutoScroll on, a picture larger than the
        /// control can be scrolled.
        /// </summary>
        public Size SizeDev { get { return pb.Size; } set { pb.Size = value; } }
        /// <summary>
        /// Загрузка изображения для формы.
        /// </summary>
        private void LoadImage()
        {
            try
            {
                // A non-empty path takes priority and also becomes the default image stored in the
                // form object. Otherwise the stored image is reused, and when there is neither, a
                // blank 16×16 bitmap is shown.
                if ((PathImage != null) && (PathImage != ""))
                {
                    Image newImage = System.Drawing.Image.FromFile(PathImage); // файл изображения
                    MyForm.FormImage = newImage; // запись изображения по умолчанию для формы
                    pb.Image = newImage; // назначение формы

                }
                else
                    if (MyForm.FormImage != null)
                    {
                        pb.Image = MyForm.FormImage; // изображение устройства
                    }
                    else
                    {
                        pb.Image = new Bitmap(16, 16); // пустое изображение
                    }
            }
            catch (Exception myExc)
            {
                // Any failure here, such as an unreadable file or MyForm being null, is shown in a
                // message box and leaves the current image in place.
                MessageBox.Show(myExc.Message);
            }
        }
        /// <summary>
        /// Обновление формы по подтверждению.
        /// </summary>
        public void UpdateControl(ScadaObjForm form)
        {
            // MyForm is set first because LoadImage reads and writes its image, and UpdateData
            // later writes back into this same object.
            MyForm = form;
            Name = MyForm.Name;
            SizeDev = MyForm.Size;
            Dev = MyForm.TypeDevice;
            Name = MyForm.Name;
            PathImage = MyForm.PathImage;
            IdDev = MyForm.FormId;
            StartForm = MyForm.StartForm;
            LoadImage();
            // Subscribers are notified after the image is loaded, so they see the new name and
            // picture.
            if (EventUpdate != null) EventUpdate(this, EventArgs.Empty); // обновить комбобокс в дизайне.
        }
        /// <summary>
        /// Обновление данных в форме.
        /// </summary>
        public void UpdateData()
        {
            // Location comes from the control and size from the picture box, so it is the picture
            // box size that gets saved.
            MyForm.Location = LocationDev;
            MyForm.Size = SizeDev;
            MyForm.Name = Name;
        }
        #endregion ISCADA_Object: Свойства Property, Метод UpdateControl
    }
}
