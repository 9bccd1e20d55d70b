/*
 * Acts as the design-time designer for components that implement ILinkedExtension, exposing a
 * Chart property that ties the extension to a Chart in the same container. The property is edited
 * through DropDownEditor and reads a placeholder string when no chart is set. On change, it
 * notifies the component change service and refreshes the chart designer's action list.
 * PreFilterProperties hides most properties until a chart is attached, and OnComponentRemoving
 * clears the link when either side is deleted. CreateComponentsCore creates a linked Chart and
 * extension pair when the extension is dropped from the Toolbox.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Reflection;

namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Base designer that automatically creates a Chart when the
	/// extension is dropped onto a form.
	/// Extends ComponentDesigner.
	/// </summary>
	public class LinkedExtensionDesigner : ComponentDesigner
	{
		#region Fields (4)

		/// <summary>
		/// Component this designer was initialized with; set in Initialize and used by every member
		/// that reaches the extension.
		/// </summary>
		private IComponent linkedComponent;
		/// <summary>
		/// Set to true by the constructor; when false, PreFilterProperties only adds Chart and
		/// leaves the other properties as they are.
		/// </summary>
		internal bool showChartProperty;
		private const string ChartPropertyName = "Chart";
		private const string NoChartText = "Select a Chart";

		#endregion Fields

		#region Constructors (1)

		/// <summary>
		/// Default constructor.
		/// </summary>
		public LinkedExtensionDesigner()
		{
			this.showChartProperty = true;
		}

		#endregion Constructors

		#region Properties (1)

		/// <summary>
		/// The chart the extension is attached to.
		/// </summary>
		[DefaultValue(NoChartText)]
		[Editor(typeof(DropDownEditor), typeof(UITypeEditor))]
		public object Chart
		{
			get
			{
				ILinkedExtension extension = this.linkedComponent as ILinkedExtension;
				object chart = (extension != null) ? extension.Chart : null;
				if (chart == null)
				{
					// Returning the placeholder text instead of null gives the property grid a
					// prompt to show; it is also the declared DefaultValue.
					return NoChartText;
				}
				return chart;
			}
			set
			{
				ILinkedExtension extension = this.linkedComponent as ILinkedExtension;
				if (extension == null)
				{
					ShowChartWarning(true);
					return;
				}

				IComponentChangeService service = (IComponentChangeService)this.linkedComponent.Site.GetService(typeof(IComponentChangeService));
				// A string is the placeholder coming back from the editor and means no chart. The
				// action list is refreshed before clearing, so the chart still attached is the one
				// refreshed. In the other branch the new chart is set first, so its designer is
				// the one refreshed.
				if (value is string)
				{
					this.RefreshChartActionList();
					extension.Chart = null;
				}
				else
				{
					extension.Chart = value as DravoTec.WinForms.Chart;
					this.RefreshChartActionList();
				}

				if (service != null)
				{
					// Reporting the change marks the design as modified. TypeDescriptor.Refresh
					// then makes the grid requery properties, so PreFilterProperties runs again
					// with the new chart state.
					service.OnComponentChanged(this.linkedComponent, null, null, null);
				}
				TypeDescriptor.Refresh(this.linkedComponent);
			}
		}

		#endregion Properties

		#region Methods (6)

		// Overridden Methods (2)

		/// <summary>
		/// Edits the properties to display.
		/// </summary>
		/// <param name="properties">Collection of properties.</param>
		protected override void PreFilterProperties(IDictionary properties)
		{
			PropertyDescriptor[] keptDescriptors;
			ILinkedExtension extension;
			base.PreFilterProperties(properties);
			if (!this.showChartProperty)
			{
				properties[ChartPropertyName] = TypeDescriptor.GetProperties(this).Find(ChartPropertyName, false);
				return;
			}

			// Saves these four descriptors before a possible Clear so they survive it; any missing
			// from the dictionary stays null and is skipped when restoring. Example: with no chart
			// attached, the grid ends up with Chart plus whichever of Name, DynamicProperties, ID
			// and EnableViewState existed.
			keptDescriptors = new PropertyDescriptor[4];
			keptDescriptors[0] = (PropertyDescriptor)properties["Name"];
			keptDescriptors[1] = (PropertyDescriptor)properties["DynamicProperties"];
			keptDescriptors[2] = (PropertyDescriptor)properties["ID"];
			keptDescriptors[3] = (PropertyDescriptor)properties["EnableViewState"];
			extension = this.linkedComponent as ILinkedExtension;
			if (extension == null || extension.Chart == null)
			{
				properties.Clear();
			}

			properties[ChartPropertyName] = TypeDescriptor.GetProperties(this).Find(ChartPropertyName, false);
			foreach (PropertyDescriptor descriptor in keptDescriptors)
			{
				if (descriptor != null)
				{
					properties[descriptor.Name] = descriptor;
				}
			}
		}

		/// <summary>
		/// Initializes the designer base.
		/// </summary>
		/// <param name="component">The component to initialize.</param>
		public override void Initialize(IComponent component)
		{
			IComponentChangeService service;
			base.Initialize(component);
			service = (IComponentChangeService)base.GetService(typeof(IComponentChangeService));
			if (service != null)
			{
				// Subscribed here and removed in OnComponentRemoving once the extension or its
				// chart is deleted.
				service.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
			}
			
			this.linkedComponent = component;
		}

		// Private Methods (2)

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			IComponentChangeService service;

			// Chart returns the placeholder string when nothing is attached, so in that case only
			// removal of the extension itself passes this check.
			if (e.Component != this.linkedComponent && e.Component != this.Chart)
			{
				return;
			}

			// Assigning null goes through the setter's non-string branch, which detaches the chart
			// and notifies the change service.
			this.Chart = null;
			service = (IComponentChangeService)base.GetService(typeof(IComponentChangeService));
			if (service != null)
			{
				service.ComponentRemoving -= new ComponentEventHandler(this.OnComponentRemoving);
			}
		}

		private void RefreshChartActionList()
		{
			ILinkedExtension extension = (this.linkedComponent as ILinkedExtension);
			if (extension == null)
			{
				return;
			}

			DravoTec.WinForms.Chart chart = extension.Chart;
			if (chart == null)
			{
				return;
			}

			IDesignerHost host = chart.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if (host == null)
			{
				return;
			}

			IDesigner designer = host.GetDesigner(chart);
			if (designer == null)
			{
				return;
			}

			// RefreshActionList is looked up by name and invoked by reflection on whatever
			// designer type the host returns for the chart.
			designer.GetType().InvokeMember("RefreshActionList", BindingFlags.InvokeMethod, null, designer, new object[0]);
		}

		// Static Methods (2)

		internal static void ShowChartWarning(bool chartFound)
		{
			if (chartFound)
			{
				MessageBox.Show("A chart was found in your form but the extension can not attach to it.\nPlease close the project, re-open it and set the Chart property for this extension using the Property Editor.", "Warning ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			MessageBox.Show("No chart was found in your form.\nPlease drop a Chart from the Toolbox in order to use this extension at design-time.", "Warning ...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Invoked when the component is dragged onto the form from the Toolbox.
		/// Creates both this linked extensions and a respective Chart
		/// object at design-time.
		/// </summary>
		/// <param name="host">The designer host of the form.</param>
		/// <param name="extensionType">The type of the extension to create.</param>
		/// <returns>The created chart and extension.</returns>
		public static IComponent[] CreateComponentsCore(IDesignerHost host, Type extensionType)
		{
			IComponent chart, extension;
			Type chartType;

			// Adds references to the chart, extension and adornment assemblies in the project; a
			// failure to load any of them is ignored and creation goes on.
			ITypeResolutionService srv = (ITypeResolutionService)host.GetService(typeof(ITypeResolutionService));
			if (srv != null)
			{
				try
				{
					srv.ReferenceAssembly(typeof(DravoTec.WinForms.Chart).Assembly.GetName());
					srv.ReferenceAssembly(extensionType.Assembly.GetName());
					string mainName = typeof(DravoTec.WinForms.Chart).Assembly.GetName().Name;
					Assembly adornmentAsm = Assembly.Load(mainName + ".Adornments");
					srv.ReferenceAssembly(adornmentAsm.GetName());
				}
				catch
				{
				}
			}

			// Types are resolved through the project's type resolution service when it is present,
			// so the instances come from the assemblies the project references; otherwise the
			// types already loaded here are used.
			chartType = (srv != null) ? srv.GetType(typeof(DravoTec.WinForms.Chart).FullName) : typeof(DravoTec.WinForms.Chart);
			chart = chartType.GetConstructor(Type.EmptyTypes).Invoke(null) as IComponent;
			extensionType = (srv != null) ? srv.GetType(extensionType.FullName) : extensionType;
			extension = extensionType.GetConstructor(Type.EmptyTypes).Invoke(null) as IComponent;

			try
			{
				// Chart is set by reflection because extensionType is only known at run time. If
				// setting it throws, a warning is shown, and both components are still created and
				// added.
				extensionType.InvokeMember("Chart", BindingFlags.SetProperty, null, extension, new object[] { chart });
			}
			catch
			{
				ShowChartWarning(true);
			}

			if (host.Container != null)
			{
				// Adding to the host container sites both components in the design.
				host.Container.Add(chart);
				host.Container.Add(extension);
			}

			return new IComponent[] { chart, extension };
		}

		#endregion Methods
	}	
}
