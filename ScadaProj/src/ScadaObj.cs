/*
 * Describes one visual object on a SCADA form: its type, size, location, owning and target forms,
 * link settings, a text size kept within 6 to 40, and two alert image paths. It also acts as a
 * Guid-keyed dictionary of child objects, which the Add overloads create. Image paths that belong
 * to this object are stored relative to the project, and GetPath and SetPath translate between
 * that stored form and absolute paths using ArrayObj.PathPrj. SaveImage copies each image into a
 * folder named file beside the project and rewrites the stored path. ArrayDevAlert_NewEventForm
 * turns DevAlert updates into a true or false NewEventForm for the form this object points to.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace ScadaProj
{
	[Serializable]
	public class ScadaObj : Dictionary<Guid, ScadaObj>, IScadaObj, ISerializable
	{
		private TypeObjScada typeDevice;

		private Size size;

		/// <summary>
		/// A read returns an absolute path for an image already copied into the project and the raw
		/// value otherwise; a write goes through SetPath, which can leave the field unchanged.
		/// </summary>
		public string PathImageAlertOn
		{
			get 
			{
				return GetPath(pathImageAlertOn);
			}
			set 
			{
				SetPath(ref pathImageAlertOn, value);
			}
		}

		public string PathImageAlertOff
		{
			get 
			{ 
				return GetPath(pathImageAlertOff);
			}
			set 
			{ 
				SetPath(ref pathImageAlertOff, value);
			}
		}

		public bool ModeBt
		{
			get 
			{ 
				return this.modeBt;
			}
			set 
			{ 
				this.modeBt = value;
			}
		}

		public Guid MyId
		{
			get 
			{ 
				return this.myId;
			}
			set 
			{ 
				this.myId = value;
			}
		}

		public string DevEui
		{
			get 
			{ 
				return this.devEui;
			}
			set 
			{ 
				this.devEui = value;
			}
		}

		public string Ip
		{
			get 
			{ 
				return this.ip;
			}
			set 
			{ 
				this.ip = value;
			}
		}

		public string Port
		{
			get 
			{ 
				return this.port;
			}
			set 
			{ 
				this.port = value;
			}
		}

		public string Login
		{
			get 
			{ 
				return this.login;
			}
			set 
			{ 
				this.login = value;
			}
		}

		public string Pass
		{
			get 
			{ 
				return this.pass;
			}
			set 
			{ 
				this.pass = value;
			}
		}

		public string GatewayId
		{
			get 
			{ 
				return this.gatewayId;
			}
			set 
			{ 
				this.gatewayId = value;
			}
		}

		public string UserTextOn
		{
			get 
			{ 
				return this.userTextOn;
			}
			set 
			{ 
				this.userTextOn = value;
			}
		}

		public string UserTextOff
		{
			get 
			{ 
				return this.userTextOff;
			}
			set 
			{ 
				this.userTextOff = value;
			}
		}

		public TypeObjScada TypeDevice
		{
			get
			{
				return this.typeDevice;
			}
			set
			{
				this.typeDevice = value;
			}
		}

		public Size Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		/// <summary>
		/// Clamped to 6..40 on both read and write, and the getter also corrects the stored field,
		/// so the default 0 reads back as 6. Example: setting 3 stores 6, and setting 50 stores 40.
		/// </summary>
		public int SizeText
		{
			get
			{
				if (this.sizeText < 6)
                {
					this.sizeText =6;
                }else if (this.sizeText > 40)
                {
					this.sizeText =40;
                }
				
				return this.sizeText;
			}
			set
			{ 
				if (value < 6)	
                {
					this.sizeText =6;
                }else if (value > 40)
                {
					this.sizeText =40;
                }else
                {
					this.sizeText =value;
                }
			}
		}

		public Point Location
		{
			get 
			{ 
				return this.location;
			}
			set 
			{ 
				this.location = value;
			}
		}

		public Guid FormId
		{
			get 
			{ 
				return this.formId;
			}
			set 
			{ 
				this.formId = value;
			}
		}

		public Guid IdGoForm
		{
			get 
			{ 
				return this.idGoForm;
			}
			set 
			{ 
				this.idGoForm = value;
			}
		}

		public string NameGoForm
		{
			get 
			{ 
				return this.nameGoForm;
			}
			set 
			{ 
				this.nameGoForm = value;
			}
		}

		public Guid IdInDev
		{
			get 
			{ 
				return this.idInDev;
			}
			set 
			{ 
				this.idInDev = value;
			}
		}

		public string NameInDev
		{
			get 
			{ 
				return this.nameInDev;
			}
			set 
			{ 
				this.nameInDev = value;
			}
		}

		public string Name
		{
			get 
			{ 
				return this.name;
			}
			set 
			{ 
				this.name = value;
			}
		}

		private Point location;

		private Guid formId;

		private Guid idGoForm;

		private Guid idInDev;

		private string nameGoForm;

		private string nameInDev;

		private string name;

		private int sizeText;
		
		private string userTextOn = "";

		private string userTextOff = "";
		
		public event EventHandler<bool> NewEventForm;

		private Guid myId;

		private string devEui;

		private string gatewayId;

		private string ip;

		private string port;

		private string login;

		private string pass;

		private bool modeBt;

		/// <summary>
		/// Holds either an external path as given, or a project-relative path written by SaveImage:
		/// file\ followed by MyId, the field name and the extension.
		/// </summary>
		private string pathImageAlertOn;

		private string pathImageAlertOff;

		public ScadaObj()
		{
		}

		public ScadaObj(Dictionary<Guid, ScadaObj> dictionary)
		{
		}

		protected ScadaObj(SerializationInfo info, StreamingContext context)
		{
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext cotext)
		{
		}

		/// <summary>
		/// Sets the text size to 8 through SizeText; MyId stays empty here, and Add assigns it for
		/// the children it creates.
		/// </summary>
		public ScadaObj(Size size, Point location, string name, Guid idForm)
		{
			this.Size = size;
			this.Location = location;
			this.Name = name;
			this.FormId = idForm;
			this.SizeText = 8;
		}

		public virtual void Add(Size size, Guid idForm)
		{
			this.Add(size, "новый объект", idForm);
		}

		public virtual void Add(Size size, string name, Guid idForm)
		{
			this.Add(size, new Point(0, 0), name, idForm);
		}

		/// <summary>
		/// Creates a child with a fresh Guid as both its key and its MyId; MyId matters because the
		/// image path logic recognises project paths by it.
		/// </summary>
		public virtual void Add(Size size, Point location, string name, Guid idForm)
		{
			Guid guidNew = Guid.NewGuid();
			base.Add(guidNew, new ScadaObj(size, location, name, idForm)
            {
				SizeText = 8, 
				MyId = guidNew
			});
		}
		
		/// <summary>
		/// A stored path counts as project-relative when it contains this object's MyId text, and
		/// then ArrayObj.PathPrj is prepended. Null, empty and external paths come back unchanged.
		/// </summary>
		private string GetPath(string path)
		{
			if(path != null && path != "" && path.IndexOf(this.MyId.ToString()) > -1)
				return ArrayObj.PathPrj + path;
			else return path;
		}
		
		/// <summary>
		/// A value without MyId, such as an image picked from anywhere, is stored as is. A value
		/// that contains MyId is taken only when the field is still null or empty and the value
		/// contains ArrayObj.PathPrj; then only the part from file onward is kept, so PathPrj +
		/// file\&lt;id&gt;x.png becomes file\&lt;id&gt;x.png. A null value changes nothing, and
		/// neither does a MyId path when the field is already set.
		/// </summary>
		private void SetPath(ref string path, string value)
		{
			if(value != null && value.IndexOf(this.MyId.ToString()) == -1)
				path = value;
			else
			{
				if(value != null && (path == null || path == "") && value.IndexOf(ArrayObj.PathPrj) > -1)
				{
					path = value.Substring(value.IndexOf("file"), value.Length - value.IndexOf("file"));
				}
			}
		}
		
		/// <summary>
		/// Copies both alert images into the project and updates their stored paths; MyId must
		/// already be set, because it forms the copied file names.
		/// </summary>
		public void SaveImage(string pathPrj)
		{
			SaveImage(ref this.pathImageAlertOn, pathPrj, "pathImageAlertOn");
			SaveImage(ref this.pathImageAlertOff, pathPrj, "pathImageAlertOff");
		}
		
		private void SaveImage(ref string path, string pathPrj, string name)
		{
			// Folder of the project file with its trailing separator, e.g. "dir\proj.ext" gives
			// "dir\".
			string pathPrjInFile = pathPrj.Substring(0, pathPrj.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
			// The resolved source is absolute when the stored path is already project-relative.
			string src = GetPath(path);
			// A null path resolves to null and File.Exists returns false, so nothing is copied; a
			// missing source file is likewise skipped, and the stored path is kept.
			if(path != "" && System.IO.File.Exists(src) && path != pathPrj)
			{
				if (System.IO.File.Exists(pathPrjInFile + "file") == false)
                {
					new System.IO.DirectoryInfo(pathPrjInFile + "file").Create();
                }
				// Example: pathPrj dir\proj.ext and path img.png give dir\file\ + MyId + the name
				// argument + .png; the extension runs from the last dot of the stored path.
				string pathDest = pathPrjInFile + "file\\" + MyId + name + path.Substring(path.LastIndexOf("."), path.Length - path.LastIndexOf("."));
				// When ArrayObj.SameFile reports the source and destination as the same file, the
				// copy is skipped and only the stored path is rewritten.
				if(!ArrayObj.SameFile(src, pathDest))
				{
					if(System.IO.File.Exists(pathDest) == true)
						System.IO.File.Delete(pathDest);
					System.IO.File.Copy(src, pathDest, true);
				}
				// Stores the path relative to the project folder; it contains MyId, so later reads
				// through GetPath prefix ArrayObj.PathPrj again.
				path = pathDest.Substring(pathPrjInFile.Length);
			}
		}


		
		/// <summary>
		/// Acts only when a NewEventForm handler is attached, IdGoForm is not the empty Guid, e
		/// equals IdGoForm's text and the sender is a DevAlert. It raises true at the first entry
		/// for this form that has Alert set and stops; if none has it, it raises false once, at the
		/// last entry. A DevAlert with no entries raises nothing.
		/// </summary>
		public void ArrayDevAlert_NewEventForm(object sender, string e)
		{
			if (this.NewEventForm != null && IdGoForm.ToString() != "00000000-0000-0000-0000-000000000000" && IdGoForm.ToString() == e && sender is DevAlert)
			{
				for (int i = 0; i < (sender as DevAlert).Count; i++)
				{
				    if ((sender as DevAlert)[i].IdForm == IdGoForm.ToString() && (sender as DevAlert)[i].Alert == true)
				    {
				        NewEventForm(this, true);
				        break;
				    }else if(i == (sender as DevAlert).Count -1)
				    {
				        NewEventForm(this, false);
				    }
				}
			}
		}
	}
}
