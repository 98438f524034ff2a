#region using directives
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;
using Runtime = System.Runtime;
using ComponentModel = System.ComponentModel;

using ObroVik.Extensions;
#endregion

namespace ObroVik.WD
{
	#region OBDELIXWordTaskPanesCollectionItem
	[ComponentModel.Designer("ObroVik.WD.Design.OBDELIXWordTaskPanesItemDesigner, ObroVik.WD.2005.Design")]
	[ComponentModel.Design.Serialization.DesignerSerializer("ObroVik.WD.Design.OBDELIXWordTaskPanesCollectionItemCodeDomSerializer, ObroVik.WD.2005.Design", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
	[ComponentModel.ToolboxItem(false)]
	[ComponentModel.DesignTimeVisible(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.Drawing.ToolboxBitmap(typeof(OBDELIXWordTaskPanesCollectionItem), "OBDELIXWordTaskPanesCollectionItem.bmp")]
	public sealed class OBDELIXWordTaskPanesCollectionItem : ComponentModel.Component
	{
		#region IDisposable Members

		private bool disposed = false;

		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				disposed = true;
				ReleaseCollection();
				DisposeTaskPaneInstances();
				base.Dispose(disposing);
			}
		}

		#endregion

		private bool isHiddenStateAllowed = true;
        private bool isNormalStateAllowed = true;
        private bool isMinimizedStateAllowed = true;

		private int splitterSize = 4;
		private OBDELIXRegionState defaultRegionState = OBDELIXRegionState.Normal;
		private bool restoreFromMinimizedState = false;
		private bool isDragDropAllowed = false;
		private bool useOfficeThemeForBackground = true;
		private OBDELIXRegionBorderStyle _regionBorder = OBDELIXRegionBorderStyle.FixedSingle;
		private OBDELIXWordAllowedDropPositions allowedDropPositions = OBDELIXWordAllowedDropPositions.Unknown;
		
		internal OBDELIXWordCachedTaskPanesCollection taskPaneInstances = null;
		private OBDELIXWordTaskPanesCollection collection = null;
		private OBDELIXWordTaskPanePosition position = OBDELIXWordTaskPanePosition.Unknown;
		private bool enabled = true;
		private bool alwaysShowHeader = false;
		private bool closeButtonOnHeader = false;
		private OBDELIXWordSplitter splitter = OBDELIXWordSplitter.Standard;
		private string tag = string.Empty;
		private string taskPaneClassName = "";
		
		
		private OBDELIXWordTaskPaneInstancesCollection taskPaneInstancesCollection = null;

		/// <summary>
		/// Creates a new item
		/// </summary>
		public OBDELIXWordTaskPanesCollectionItem()
		{
			this.CreateTaskPaneInstances();
		}
		/// <summary>
		/// Creates a new item
		/// </summary>
		/// <param name="container">An IContainer that represents the container for the OBDELIXWordTaskPanesCollectionItem.</param>
		public OBDELIXWordTaskPanesCollectionItem(ComponentModel.IContainer container)
		{
			if (container != null) 
			{
				container.Add(this);
			}
			this.CreateTaskPaneInstances();
		}

		internal void ReleaseCollection()
		{
			if (collection != null) 
			{
				collection.Remove(this);
			}
			collection = null;
		}

		private void CreateTaskPaneInstances() 
		{
			this.taskPaneInstances = new OBDELIXWordCachedTaskPanesCollection();
			this.taskPaneInstancesCollection = new OBDELIXWordTaskPaneInstancesCollection(this.taskPaneInstances.Instances);
		}

		private void DisposeTaskPaneInstances() 
		{
			if (this.taskPaneInstances != null) 
			{
				this.taskPaneInstances.Dispose();
				this.taskPaneInstances = null;
			}

			if (this.taskPaneInstancesCollection != null) 
			{
				this.taskPaneInstancesCollection.Dispose();
				this.taskPaneInstancesCollection = null;
			}
		}

		/// <summary>
		/// Creates an instance of the <see cref="OBDELIXWordTaskPane"/> or finds an existing instance and shows it.
		/// </summary>
		[ComponentModel.Browsable(false)]
		[ComponentModel.Description("Creates an instance of the OBDELIXWordTaskPane or finds an existing instance and shows it.")]
		public void ShowTaskPane()
		{
			Log.AddMessage("ShowTaskPane");
			try 
			{
				using (WordContextArgs ContextArguments = new WordContextArgs(FormsManager))
				{
					OBDELIXWordTaskPane ret = FindForm(ContextArguments.HostHandle);
					if (ret != null) 
					{
						ret.MarkHiddenByDeveloper(false);
					}
					FormsManager.DoShowForm(this, ContextArguments);
				}
			} 
			catch (Exception exception)
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Returns the <see cref="OBDELIXWordTaskPanesCollection"/> which is the parent of the <see cref="OBDELIXWordTaskPanesCollectionItem"/>.
		/// </summary>
		[ComponentModel.Browsable(false)]
		[ComponentModel.Description("Returns the OBDELIXWordTaskPanesCollection which is the parent of the OBDELIXWordTaskPanesCollectionItem.")]
		public OBDELIXWordTaskPanesCollection Collection 
		{
			get 
			{
				return collection;
			}
		}

		/// <summary>
		/// Returns the collection of created <see cref="OBDELIXWordTaskPane"/> instances.
		/// </summary>
		[ComponentModel.Browsable(false)]
		[ComponentModel.Description("Returns the collection of created TaskPane instances.")]
		public OBDELIXWordTaskPaneInstancesCollection TaskPaneInstances 
		{
			get 
			{
				return this.taskPaneInstancesCollection;
			}
		}

		/// <summary>
		/// Returns the current OBDELIXWordTaskPane instance which is currently shown (or hidden).
		/// </summary>
		[ComponentModel.Browsable(false)]
		[ComponentModel.Description("Returns the current OBDELIXWordTaskPane instance which is currently shown (or hidden).")]
		public OBDELIXWordTaskPane CurrentTaskPaneInstance 
		{
			get 
			{
				IntPtr currentWindowHandle = (IntPtr) WindowsAPI.GetActiveWindow(Globals.WordWindowClassName);
				if (currentWindowHandle == IntPtr.Zero) 
				{
					WindowWrapper wnd = FormsManager.WordApplication.GetActiveWindow();
					try 
					{
						if (wnd != null) 
						{
							currentWindowHandle = Utils.FindMainWindowInProcess(WindowsAPI.GetDesktopWindow(), wnd.Caption, Globals.WordWindowClassName, false);
						}
					} 
					finally 
					{
						if (wnd != null) 
						{
							wnd.Dispose();
						}
					}
				}
				
				foreach (OBDELIXWordTaskPane item in this.taskPaneInstances) 
				{
					if (currentWindowHandle == item.Handle || (IntPtr) currentWindowHandle == item.CurrentWordWindowHandle) 
					{
						return item;
					}
				}
				return null;
			}
		}

		internal OBDELIXWordTaskPane GetCurrentTaskPaneInstance(EmbeddedFormStates EmbeddedFormState)
		{
			IntPtr currentWindowHandle = (IntPtr) WindowsAPI.GetActiveWindow(Globals.WordWindowClassName);
			foreach (OBDELIXWordTaskPane item in this.taskPaneInstances) 
			{
				if (((EmbeddedFormState == EmbeddedFormStates.Visible) && item.Visible) || ((EmbeddedFormState == EmbeddedFormStates.Active) && item.Visible && item.Active)) 
				{
					if (currentWindowHandle == item.Handle || (IntPtr) currentWindowHandle == item.CurrentWordWindowHandle) 
					{
						return item;
					}
				}
			}
			return null;
		}
        /// <summary>
        /// Specifies the region in which an instance of the advanced task pane will be shown. The pane is defined in the TaskPaneClassName property.
        /// </summary>
        [DefaultValue(OBDELIXWordTaskPanePosition.Unknown)]
        [ComponentModel.Description("Specifies the region in which an instance of the advanced task pane will be shown. The pane is defined in the TaskPaneClassName property.")]
        [Browsable(true)]
        [SupportedInVisualDesigner]
        public OBDELIXWordTaskPanePosition Position
        {
            get
            {
                return this.position;
            }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.AddCurrentPositionToAllowedDropPositions();
                    if (!this.DesignMode)
                    {
                        if (this.FormsManager != null)
                        {  //we're being set at run-time
                            this.FormsHideShow();
                            if (FormsManager != null && this.FormsManager.WasAddinInitialize)
                            { //and we´re after OnAddinInitialize
                                SavePositionToRegistry();
                            }
                        }
                    }
                }
            }
        }

	
		/// <summary>
		/// if False and an only instance of an OBDELIXWordTaskPane is shown in Position, the header isn't shown.
		/// </summary>
		[DefaultValue(false)]
		[ComponentModel.Description("If False and an only instance of an OBDELIXWordTaskPane is shown in Position, the header isn't shown.")]
		[Browsable(true)]
		[SupportedInVisualDesigner]
		public bool AlwaysShowHeader 
		{
			get 
			{
				return alwaysShowHeader;
			}
			set 
			{
				if (alwaysShowHeader != value) 
				{
					alwaysShowHeader = value;
					if (this.IsDragDropAllowed)
                    {
                        this.alwaysShowHeader = true;
                    }
				}
			}
		}

		/// <summary>
		/// If true, the close button will be displayed for every instance of <see cref="OBDELIXWordTaskPane"/> which class name is specified in the TaskPaneClassName property. 
		/// An instance of <see cref="OBDELIXWordTaskPane"/> fires the OBDELIXCloseButtonClick event when the user clicks the button.
		/// </summary>
		[DefaultValue(false)]
		[ComponentModel.Description("If true, the close button will be displayed for every instance of OBDELIXWordTaskPane which class name is specified in the TaskPaneClassName property. When the user clicks the button, the corresponding OBDELIXWordTaskPane fires the OBDELIXCloseButtonClick event.")]
		[Browsable(true)]
		public bool CloseButton 
		{
			get 
			{
				return closeButtonOnHeader;
			}
			set 
			{
				if (closeButtonOnHeader != value) 
				{
					closeButtonOnHeader = value;
					if (closeButtonOnHeader) 
					{
						AlwaysShowHeader = true;
					} 
				}
			}
		}

		/// <summary>
		/// If false, the hidden state will be unavailable through the user interface for the region showing instances of <see cref="OBDELIXWordTaskPane"/> whose class name is specified in the TaskPaneClassName property.
		/// </summary>
		[DefaultValue(true)]
		[ComponentModel.Description("If false, the hidden state will be unavailable through the user interface for the region showing an instance of OBDELIXWordTaskPane whose class name is specified in the TaskPaneClassName property.")]
		[Browsable(true)]
		public bool IsHiddenStateAllowed 
		{
			get 
			{
				return isHiddenStateAllowed;
			}
			set 
			{
				if (this.isHiddenStateAllowed != value)
				{
					if (value == false && !this.IsNormalStateAllowed && !this.IsMinimizedStateAllowed)
						return;
					isHiddenStateAllowed = value;
					if (isHiddenStateAllowed == false && this.defaultRegionState == OBDELIXRegionState.Hidden)
					{
						this.defaultRegionState = OBDELIXRegionState.Minimized;
					}
				}

			}
		}


        /// <summary>
        /// If false, the normal state is unavailable through the user interface by the
        /// region showing an instance of OBDELIXWordTaskPane whose class name is specified in
        /// the FormClassName property.
        /// </summary>
        [DefaultValue(true)]
        [ComponentModel.Description("If false, the normal state is unavailable through the user interface in the minimized mode, and this property is set to false for other taskpanes in the same region too.")]
        [Browsable(true)]
        public bool IsNormalStateAllowed
        {
            get
            {
                return isNormalStateAllowed;
            }
            set
            {
                if (this.isNormalStateAllowed != value)
                {
                    if (value == false && !this.IsHiddenStateAllowed && !this.IsMinimizedStateAllowed)
                        return;
                    isNormalStateAllowed = value;
                    if (isNormalStateAllowed == false && this.defaultRegionState == OBDELIXRegionState.Normal)
                    {
                        this.defaultRegionState = OBDELIXRegionState.Minimized;
                    }
                }

            }
        }

        /// <summary>
        /// If false, the Minimized state will be unavailable through the user interface by the
        /// region showing an instance of <see cref="OBDELIXWordTaskPane"/> whose class name is specified in
        /// the FormClassName property.
        /// </summary>
        [DefaultValue(true)]
        [ComponentModel.Description("If false, the Minimized state will be unavailable through the user interface for the region showing an instance of OBDELIXWordTaskPane whose class name is specified in the FormClassName property.")]
        [Browsable(true)]
        public bool IsMinimizedStateAllowed
        {
            get
            {
                return isMinimizedStateAllowed;
            }
            set
            {
                if (this.isMinimizedStateAllowed != value)
                {
                    if (value == false && !this.IsHiddenStateAllowed && !this.IsNormalStateAllowed)
                        return;

                    isMinimizedStateAllowed = value;
                    if (isMinimizedStateAllowed == false && this.defaultRegionState == OBDELIXRegionState.Minimized)
                    {
                        this.defaultRegionState = OBDELIXRegionState.Normal;
                    }
                }

            }
        }

		/// <summary>
		/// Returns or sets the class name of an <see cref="OBDELIXWordTaskPane"/> instances of which will be created and shown by the <see cref="OBDELIXWordTaskPanesCollectionItem"/>.
		/// </summary>
		[DefaultValue("")]
		[ComponentModel.Description("Returns or sets the class name of an OBDELIXWordTaskPane instances of which will be created and shown by the OBDELIXWordTaskPanesCollectionItem.")]
		[Browsable(true)]
		[TypeConverter("ObroVik.WD.Design.OBDELIXForCheckingPurposesConverter, ObroVik.WD.2005.Design")]
		[Editor("ObroVik.WD.Design.OBDELIXWdProgIdEditor, ObroVik.WD.2005.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[SupportedInVisualDesigner]
		public string TaskPaneClassName 
		{
			get 
			{
				return taskPaneClassName;
			}
			set 
			{
				if (!Globals.CompareOBDELIXStrings(taskPaneClassName, value)) 
				{
					Log.AddMessage("OBDELIXWordTaskPanesCollectionItem.SetFormClassName");
					taskPaneClassName = value;
					if (!DesignMode) 
					{
						DeleteAllForms();
					}
				}
			}
		}

		/// <summary>
		/// If false, no <see cref="OBDELIXWordTaskPane"/> instances will be created and shown.
		/// </summary>
		[DefaultValue(true)]
		[ComponentModel.Description("If false, no OBDELIXWordTaskPane instances will be created and shown.")]
		[Browsable(true)]
		[SupportedInVisualDesigner]
		public bool Enabled 
		{
			get 
			{
				return enabled;
			}
			set 
			{
				if (enabled != value) 
				{
					Log.AddMessage("OBDELIXWordTaskPanesCollectionItem.SetEnabled");
					enabled = value;
					if (!DesignMode) 
					{
						DeleteAllForms();
					}
				}
			}
		}

		/// <summary>
		/// Specifies the splitter. If this property is set to None, the corresponding <see cref="OBDELIXWordTaskPane"/> can be resized programmatically.
		/// </summary>
		[DefaultValue(OBDELIXWordSplitter.Standard)]
		[ComponentModel.Description("Specifies the splitter. If this property is set to None, the corresponding OBDELIXWordTaskPane can be resized programmatically.")]
		[Browsable(true)]
		public OBDELIXWordSplitter Splitter 
		{
			get 
			{
				return splitter;
			}
			set 
			{
				Log.AddMessage("OBDELIXWordTaskPanesCollectionItem.SetSplitter");
				splitter = value;
			}
		}

		/// <summary>
		/// Returns or sets the splitter size for instances of an <see cref="OBDELIXWordTaskPane"/> specified in the TaskPaneClassName property.
		/// </summary>
		[DefaultValue(4)]
		[ComponentModel.Description("Returns or sets the splitter size for instances of an OBDELIXWordTaskPane specified in the TaskPaneClassName property.")]
		[Browsable(true)]
		public int SplitterSize 
		{
			get 
			{
				return splitterSize;
			}
			set 
			{
				if (splitterSize != value) 
				{
					splitterSize = value;
					if (splitterSize > 20)
						splitterSize = 20;
					if (splitterSize < 4)
						splitterSize = 4;
					Log.AddMessage("OBDELIXWordTaskPanesCollectionItem.SetSplitterSize");

					for (int i = 0; i < taskPaneInstances.Count; i++) 
					{
						OBDELIXWordTaskPane form = taskPaneInstances[i];
						if (form != null)
							form.SetSplitterSize(splitterSize);
					}
				}
			}
		}

        /// <summary>
        /// Returns or sets a value of the <see cref="OBDELIXRegionState"/> type that specify the default state of 
        /// the region to which the taskpanes created by the current <see cref="OBDELIXWordTaskPanesCollectionItem"/> 
        /// will be embedded. The value specified by this property is applied only once - if no <b>Add-in Express</b> 
        /// taskpanes were ever embedded in the regions specified by the current <see cref="OBDELIXWordTaskPanesCollectionItem"/> 
        /// when your add-in is run on a given PC for the very first time. In all other circumstances,
        /// the state of the region is controlled by the user.
        /// </summary>
        [DefaultValue(OBDELIXRegionState.Normal)]
        [ComponentModel.Description("Returns or sets a value of the OBDELIXRegionState type that specify the default state of the region to which the taskpanes created by the current OBDELIXWordTaskPanesCollectionItem will be embedded. The value specified by this property is applied only once - if no Add-in Express taskpanes were ever embedded in the regions specified by the current OBDELIXWordTaskPanesCollectionItem when your add-in is run on a given PC for the very first time. In all other circumstances, the state of the region is controlled by the user.")]
        [Browsable(true)]
        public OBDELIXRegionState DefaultRegionState
        {
            get
            {
                return this.defaultRegionState;
            }
            set
            {
                if (value != this.defaultRegionState)
                {
                    this.defaultRegionState = value;
                    if (isHiddenStateAllowed == false && this.defaultRegionState == OBDELIXRegionState.Hidden)
                    {
                        this.defaultRegionState = OBDELIXRegionState.Minimized;
                    }
                    if (this.defaultRegionState == OBDELIXRegionState.Minimized)
                    {
                        this.AlwaysShowHeader = true;
                    }
                }
            }
        }


		/// <summary>
		/// Returns or sets a string value that can be used to store data associated with the <see cref="OBDELIXWordTaskPanesCollectionItem"/>.
		/// </summary>
		[DefaultValue("")]
		[ComponentModel.Description("Returns or sets a string value that can be used to store data associated with the OBDELIXWordTaskPanesCollectionItem.")]
		[Browsable(true)]
		public string Tag 
		{
			get 
			{
				return tag;
			}
			set 
			{
				tag = value;
			}
		}

		/// <summary>
		/// Returns or sets a Boolean value specifying the display of the <see cref="OBDELIXWordTaskPane"/> created by the current <see cref="OBDELIXWordTaskPanesCollectionItem"/> when the region is reduced to the size of the form caption (i.e. when it is in the minimized state) and the user clicks on the form caption. If the value is true, the region will be restored to the normal state. If the value is false, the form will pop-up overlaying the adjoining part of the Word window, in which the form is embedded.
		/// </summary>
		[DefaultValue(false)]
		[ComponentModel.Description("Returns or sets a Boolean value specifying the display of the pane created by the current OBDELIXWordTaskPanesCollectionItem when the region is reduced to the size of the form caption (i.e. when it is in the minimized state) and the user clicks on the form caption. If the value is true, the region will be restored to the normal state. If the value is false, the form will pop-up overlaying the adjoining part of the Word window, in which the form is embedded.")]
		[Browsable(true)]
		public bool RestoreFromMinimizedState 
		{
			get 
			{
				return restoreFromMinimizedState;
			}
			set 
			{
				if (restoreFromMinimizedState != value) 
				{
					Log.AddMessage("SetExpandFromMinimizedState");
					restoreFromMinimizedState = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets a Boolean value specifying if the user can drag-and-drop forms created by the current OBDELIXWordTaskPanesCollectionItem to the regions specified by the AllowedDropRegions property of the same OBDELIXWordTaskPanesCollectionItem.
		/// </summary>
		[DefaultValue(false)]
		[ComponentModel.Description("Returns or sets a Boolean value specifying if the user can drag-and-drop forms created by the current OBDELIXWordTaskPanesCollectionItem to the regions specified by the AllowedDropRegions property of the same OBDELIXWordTaskPanesCollectionItem.")]
		[Browsable(true)]
		[SupportedInVisualDesigner]
		public bool IsDragDropAllowed  {
			get 
			{
				return isDragDropAllowed;
			}
			set 
			{
				isDragDropAllowed = value;
                if (isDragDropAllowed)
                {
                    this.alwaysShowHeader = true;
                    AddCurrentPositionToAllowedDropPositions();
                }
			}
		}

		/// <summary>
		/// If set to true, the color of the current Office theme used to paint the background of OBDELIXWordTaskPane. Otherwise, the color specified at design-time is used.
		/// </summary>
		[DefaultValue(true)]
		[ComponentModel.Description("If set to true, the color of the current Office theme is used to paint the background of OBDELIXWordTaskPane. Otherwise, the color set at design-time is used.")]
		[Browsable(true)]
		public bool UseOfficeThemeForBackground 
		{
			get
			{
				return useOfficeThemeForBackground;
			} 
			set
			{
				if (useOfficeThemeForBackground != value)
				{
					useOfficeThemeForBackground = value;
					foreach (OBDELIXWordTaskPane form in taskPaneInstances)
					{
						if (form != null)
						{
							if (useOfficeThemeForBackground)
								form.BackColor = form.GetBackColor();
							else
								form.BackColor = form.oldBackColor;
						}
					}
				}
			}
		}

		/// <summary>
		/// Determines whether to show a frame arround the region or not to show.
		/// </summary>
		[DefaultValue(OBDELIXRegionBorderStyle.FixedSingle)]
		[ComponentModel.Description("Determines whether to show a frame arround the region or not to show.")]
		[Browsable(true)]
		public OBDELIXRegionBorderStyle RegionBorder
		{
			get
			{
				return _regionBorder;
			}
			set
			{
				_regionBorder = value;
			}
		}

		internal void AddCurrentPositionToAllowedDropPositions()
		{
			if (this.IsDragDropAllowed)
			{
				this.allowedDropPositions |= OBDELIXWordTaskPanesManager.ConvertPositionToAllowedDropPosition(this.Position);
			}
		}

		/// <summary>
		/// Returns or sets a value (or a combination of values) of the <see cref="OBDELIXWordAllowedDropPositions"/> type, specifying the regions to which
		/// and from which the user can drag-and-drop the forms created by the current <see cref="OBDELIXWordTaskPanesCollectionItem"/>
		/// </summary>
		[DefaultValue(OBDELIXWordAllowedDropPositions.Unknown)]
		[ComponentModel.Description("Returns or sets a value (or a combination of values) of the OBDELIXWordAllowedDropPositions type, specifying the regions to which and from which the user can drag-and-drop the forms created by the current OBDELIXWordTaskPanesCollectionItem.")]
		[Browsable(true)]
		[TypeConverter("ObroVik.WD.Design.OBDELIXWordAllowedDropPositionsConvertor, ObroVik.WD.2005.Design")]
		[Editor("ObroVik.WD.Design.OBDELIXWordAllowedDropPositionsEditor, ObroVik.WD.2005.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public OBDELIXWordAllowedDropPositions AllowedDropPositions 
		{
			get
			{
				return allowedDropPositions;
			} 
			set
			{
				if (allowedDropPositions != value) 
				{
					Log.AddMessage("OBDELIXWordTaskPaneCollectionItem.SetAllowedDropRegions");
					allowedDropPositions = value;
					this.AddCurrentPositionToAllowedDropPositions();
				}
			}
		}

		internal RegistryKey ItemRegistryKey() 
		{
			RegistryKey regKey = FormsManager.ObdelixLocalRegistryKey();
			if (regKey != null) 
			{
				return regKey.CreateSubKey(this.GetType().Name + this.Collection.IndexOf(this).ToString());
			}
			return null;
		}

		internal void LoadPositionFromRegistry() 
		{
			if (IsDragDropAllowed) 
			{
				RegistryKey regKey = ItemRegistryKey();
				if (regKey != null) 
				{
					try 
					{
						Position = (OBDELIXWordTaskPanePosition) regKey.GetValue("Position", (int) Position);
					} 
					finally 
					{
						if (regKey != null) 
						{
							regKey.Close();
						}
					}
				}
			}
		}

		internal void SavePositionToRegistry() 
		{
			if (IsDragDropAllowed) 
			{
				RegistryKey regKey = ItemRegistryKey();
				if (regKey != null) 
				{
					try
					{
						regKey.SetValue("Position", (int) Position);
					} 
					finally 
					{
						if (regKey != null) 
						{
							regKey.Close();
						}
					}
				}
			}
		}

		internal string AssemblyTaskPaneClassName 
		{
			get 
			{
				if (this.Collection == null)
					return "unknown";
				else if (this.Collection.Owner == null)
					return "unknown";
				else if (this.Collection.Owner.CallingAssembly == null)
					return "unknown";
				else if (this.TaskPaneClassName.IndexOf(".") > 0)
					return this.TaskPaneClassName;
				else
					return this.Collection.Owner.CallingAssembly.GetName().Name + "." + this.TaskPaneClassName;
			}
		}

		internal void SetAppWindowProperty(WordContextArgs ContextArguments, ref AppWindowProperty appWindowProperty) 
		{
			ObdelixItemType itemType;
			itemType = FormsManager.GetObdelixItemType(this);
			if ((int) itemType > 0) 
			{
				appWindowProperty.HostHandle = ContextArguments.HostHandle;
				appWindowProperty.ItemType = (int) itemType;
				appWindowProperty.WindowHandle = Utils.GetAppWindowHandle((int) FormsManager.WordVersion, itemType, ContextArguments.HostHandle);
				appWindowProperty.Offset = 0;
				appWindowProperty.Layout = (int) FormsManager.GetObdelixLayout(this, (ObdelixItemType) appWindowProperty.ItemType);
				appWindowProperty.ContainerType = 0;
				appWindowProperty.HostVersion = (int) FormsManager.WordVersion;
				appWindowProperty.Splitter = (int) Splitter;
				appWindowProperty.AlwaysShowHeader = this.AlwaysShowHeader;
				appWindowProperty.CloseButton = this.CloseButton;
				appWindowProperty.SplitterButton = isHiddenStateAllowed;
				appWindowProperty.RegionBorder = (OBDELIXInternalRegionBorderStyle) RegionBorder;
			}
		}

		internal void DeleteAllForms() 
		{
			try 
			{
				for (int i = 0; i < taskPaneInstances.Count; i++) 
				{
					if (taskPaneInstances[i] != null) 
					{
						taskPaneInstances.RemoveAt(i);
						i--;
					}
				}
			} 
			catch (Exception exception) 
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		internal void SetCollection(OBDELIXWordTaskPanesCollection collection) 
		{
			this.collection = collection;
		}

		private OBDELIXWordTaskPanesManager FormsManager
		{
			get
			{
				if (collection == null) 
				{
					return null;
				}
				return collection.Owner;
			}
		}

		/// <summary>
		/// Searches the OBDELIXWordTaskPanesCollectionItem for a form corresponding to the Word window specified by its handle.
		/// </summary>
		/// <param name="HostHandle">The Word window handle.</param>
		/// <returns>If the form corresponding to the Word window is found, returns it. If not, returns null.</returns>
		internal OBDELIXWordTaskPane FindForm(IntPtr HostHandle) 
		{
			foreach (OBDELIXWordTaskPane item in taskPaneInstances) 
			{
				if (item.HostHandle == HostHandle) 
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Creates the OBDELIXWordTaskPane.
		/// </summary>
		/// <param name="TaskPaneClassType"></param>
		/// <returns>If successful, returns the OBDELIXWordTaskPane.</returns>
		internal OBDELIXWordTaskPane CreateTaskPane(Type TaskPaneClassType) 
		{
			if (FormsManager.CallingAssembly == null)
				return null;
			Object formInstance = null;
			if (TaskPaneClassType != null) 
			{
				formInstance = Activator.CreateInstance(TaskPaneClassType);
			} 
			else 
			{
				formInstance = FormsManager.CallingAssembly.CreateInstance(AssemblyTaskPaneClassName);
			}
			if (formInstance == null) 
			{
				return null;
			} 
			else if (formInstance is OBDELIXWordTaskPane) 
			{
				taskPaneInstances.Add((OBDELIXWordTaskPane) formInstance);
				((OBDELIXWordTaskPane) formInstance).Initialize(FormsManager, this);
				return formInstance as OBDELIXWordTaskPane;
			} 
			else 
			{
				throw new Exception("The form is not OBDELIXWordTaskPane.");
			}
		}

		internal void DeleteFormsByHostHandle(IntPtr HostHandle) 
		{
			try
			{
				for (int i = 0; i < taskPaneInstances.Count; i++) 
				{
					if (taskPaneInstances[i] != null)
					{
						if (taskPaneInstances[i].HostHandle == HostHandle) 
						{
							if (taskPaneInstances[i].Visible == false) 
							{
								taskPaneInstances.RemoveAt(i);
								i--;
							}
						}
					}
				}
			} 
			catch (Exception exception) 
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		internal int WordVersion() 
		{
			return (int) this.Collection.Owner.WordVersion;
		}

		internal void HideAllForms() 
		{
			for (int i = 0; i < taskPaneInstances.Count; i++) 
			{
				if (taskPaneInstances[i] != null) 
				{
					if (taskPaneInstances[i].Visible) 
					{
						taskPaneInstances[i].ObdelixWdHide(true);
					}
				}
			}
		}

		internal void HideAllNotActiveForms() 
		{
			for (int i = 0; i < taskPaneInstances.Count; i++) 
			{
				if (taskPaneInstances[i] != null) 
				{
					if (taskPaneInstances[i].Visible & !taskPaneInstances[i].Active) 
					{
						taskPaneInstances[i].ObdelixWdHide(true);
					}
				}
			}
		}

		internal void HideFormsForNotVisibleHostHandle() 
		{
			for (int i = 0; i < taskPaneInstances.Count; i++) 
			{
				if (taskPaneInstances[i] != null) 
				{
					if (!WindowsAPI.IsWindowVisible(taskPaneInstances[i].HostHandle)) 
					{
						taskPaneInstances[i].ObdelixWdHide(true);
					}
				}
			}
		}

		internal void HideFormsByHostHandle(IntPtr HostHandle) 
		{
			for (int i = 0; i < taskPaneInstances.Count; i++) 
			{
				if (taskPaneInstances[i] != null)
				{
					if(taskPaneInstances[i].HostHandle == HostHandle) 
					{
						taskPaneInstances[i].ObdelixWdHide(true);
					}
				}
			}
		}

		internal void DeleteFormsForNotVisibleHostHandle(bool OnlyForWordWindowHasBeenDisplayed) 
		{
			try 
			{
				for (int i = 0; i < taskPaneInstances.Count; i++) 
				{
					if (taskPaneInstances[i] != null) 
					{
						if (!WindowsAPI.IsWindowVisible(taskPaneInstances[i].HostHandle)) 
						{
							if (!OnlyForWordWindowHasBeenDisplayed || taskPaneInstances[i].WordWindowHasBeenDisplayed) 
							{
								taskPaneInstances.RemoveAt(i);
								i--;
							}
						}
					}
				}
			}
			catch (Exception exception) 
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		internal void DeleteNotVisibleForms_() 
		{
			try 
			{
				for (int i = 0; i < taskPaneInstances.Count; i++) 
				{
					if (taskPaneInstances[i] != null) 
					{
						if (taskPaneInstances[i].Visible == false) 
						{
							taskPaneInstances.RemoveAt(i);
							i--;
						}
					}
				}
			} 
			catch (Exception exception) 
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void FormsHideShow() 
		{
			try 
			{
				foreach (OBDELIXWordTaskPane item in taskPaneInstances)
				{
					if (item != null)
					{
						if (item.Visible) 
						{
							if (!item.LockVisible) 
							{
								item.ObdelixWdHide(true);
								FormsManager.TryShow(item);
							}
						}
					}
				}
			} 
			catch (Exception exception) 
			{
				ExceptionManager.ProcessError(exception, this, this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
	}
	#endregion

	#region OBDELIXWordTaskPanesCollection
	[ComponentModel.TypeConverter("ObroVik.WD.Design.OBDELIXWordTaskPanesCollectionConverter, ObroVik.WD.2005.Design")]
	[ComponentModel.Editor("ObroVik.WD.Design.OBDELIXWordTaskPanesCollectionEditor, ObroVik.WD.2005.Design", typeof(System.Drawing.Design.UITypeEditor))]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class OBDELIXWordTaskPanesCollection : CollectionBase
	{
		#region IDisposable Members

		private bool disposed = false;

		internal OBDELIXWordTaskPanesCollection()
		{
			owner = null;
		}

		internal OBDELIXWordTaskPanesCollection(OBDELIXWordTaskPanesManager owner)
		{
			this.owner = owner;
		}

		~OBDELIXWordTaskPanesCollection() 
		{
			Dispose();
		}

		public void Dispose()
		{
			if (!disposed)
			{
				disposed = true;
				if (Count > 0) 
				{
					this.Clear();
				}
				owner = null;
				GC.SuppressFinalize(this);
			}
		}

		#endregion

		private OBDELIXWordTaskPanesManager owner = null;

		public OBDELIXWordTaskPanesCollection Copy() 
		{
			OBDELIXWordTaskPanesCollection c = new OBDELIXWordTaskPanesCollection(owner);
			foreach (OBDELIXWordTaskPanesCollectionItem item in this.List) 
			{
				c.InnerList.Add(item);
			}
			return c;
		}

		public new void Clear() 
		{
			if (Owner != null && !Owner.DesignModeInternal)
			{
				while (List.Count > 0)
				{
                    OBDELIXWordTaskPanesCollectionItem item = this[0];
                    item.Dispose();
                    if (List.Contains(item))
                        List.Remove(item);
				}
			}
			base.Clear();
		}

		public OBDELIXWordTaskPanesManager Owner 
		{
			get 
			{
				return owner;
			}
		}

		public OBDELIXWordTaskPanesCollectionItem this[int index] 
		{
			get 
			{
				return (OBDELIXWordTaskPanesCollectionItem) List[index];
			}
		}

		public OBDELIXWordTaskPanesCollectionItem Add(OBDELIXWordTaskPanesCollectionItem formsItem) 
		{
			if (List.Contains(formsItem))
				return formsItem;

			if (List.Add(formsItem) >= 0) 
				return formsItem;

			return null;
		}

		protected override void OnClear() 
		{
			base.OnClear ();
		}

		new public void RemoveAt(int index) 
		{
			this[index].DeleteAllForms();
			List.RemoveAt(index);
		}

		public int IndexOf(OBDELIXWordTaskPanesCollectionItem formsItem) 
		{
			return List.IndexOf(formsItem);
		}

		public bool Contains(OBDELIXWordTaskPanesCollectionItem formsItem) 
		{
			return List.Contains(formsItem);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			if (value is OBDELIXWordTaskPanesCollectionItem) 
			{
				((OBDELIXWordTaskPanesCollectionItem) value).SetCollection(this);
			}
		}
		
		public void Remove(OBDELIXWordTaskPanesCollectionItem formsItem)
		{
			if (List.IndexOf(formsItem) != -1) 
			{
				formsItem.DeleteAllForms();
				List.Remove(formsItem);
			}
		}

	}
	#endregion
}
