/*
 * Shows the global variables in an editable grid and keeps the grid and the variable store in
 * step. Store changes arrive through GlobalVariable.OnGlobalVariableChange and pass through
 * LoadVariables and UpdateValue into GlobalVariableList, and the GlobalVariables dictionary maps
 * each name to its row. Edits flow back when the grid loses focus, when the current cell changes
 * or when a row is removed: ApplyChanges rebuilds the whole store from the grid, and
 * updatingGlobalVariables makes the reload path ignore the change events this causes. The user's
 * access level decides whether the grid and the add and remove buttons are enabled.
 */
namespace GlobalVariableViewWPF
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	using RALNOZA.QTMDotNetKernelInterface;
	using RALNOZA.QTMInterface;
	using RALNOZA.QTMSecurity;

	using QsprMiscShared.Utilities;

	/// <summary>
	/// Interaction logic for GlobalVariableViewWPF.xaml
	/// </summary>
	public partial class GlobalVariableViewWPF : UserControl
	{
		/// <summary>
		/// Maps a variable name to its grid row so that updates can find the row; the constructor
		/// replaces it with a case-insensitive dictionary that uses the current culture.
		/// </summary>
		private Dictionary<string, GVRow> GlobalVariables =
			new Dictionary<string, GVRow>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// True only while ApplyChanges writes to the store, so LoadVariables and UpdateValue skip
		/// the events that these writes raise.
		/// </summary>
		private bool updatingGlobalVariables = false;

		public GlobalVariableViewWPF()
		{
			this.InitializeComponent();

			// Needs gvGrid from InitializeComponent, and sorts the rows ascending by the first
			// column.
			this.UpdateSort();

			this.DataContext = this;

			// Both collections must exist before LoadVariables(null), because its full reload adds
			// a row for each stored variable.
			this.GlobalVariableList = new ObservableCollection<GVRow>();
			this.GlobalVariables = new Dictionary<string, GVRow>(StringComparer.CurrentCultureIgnoreCase);

			this.LoadVariables(null);

			this.gvGrid.CurrentCellChanged += new EventHandler<EventArgs>(this.gvGrid_CurrentCellChanged);
			this.gvGrid.LostFocus += new RoutedEventHandler(this.gvGrid_LostFocus);

			GlobalVariable.OnGlobalVariableChange += new GlobalVariablesChangedDelegate(this.GlobalVariable_OnGlobalVariableChange);
			QSecurity.UserAccessLevelChanged += new UserAccessLevelChangedEventHandler(this.QSecurity_UserAccessLevelChanged);
		}

		void gvGrid_LostFocus(object sender, RoutedEventArgs e)
		{
			this.gvGrid.Refresh();

			this.ApplyChanges();
		}

		private void gvGrid_CurrentCellChanged(object sender, EventArgs e)
		{
			// Commits the pending row edit so the bound GVRow holds the typed text before
			// ApplyChanges reads it.
			this.gvGrid.CommitEdit(DataGridEditingUnit.Row, true);
			this.gvGrid_LostFocus(sender, null);
		}

		private void ApplyChanges()
		{
			try
			{
				// The lookup is rebuilt first, because edited names change which row each name
				// belongs to.
				this.RekeyVariables();

				// need to persist the QSPR_STOP and QSPR_ABORT settings
				bool stopDefined = false;
				string stopString = null;
				// A missing or unparsable QSPR_STOP leaves stopDefined false, while a stored
				// "true" makes it true.
				if (GlobalVariable.GetGlobalVariable("QSPR_STOP", out stopString))
				{
					try
					{
						stopDefined = Convert.ToBoolean(stopString); ;
					}
					catch
					{
					}
				}

				bool abortDefined = false;
				string abortString = null;
				if (GlobalVariable.GetGlobalVariable("QSPR_ABORT", out abortString))
				{
					try
					{
						abortDefined = Convert.ToBoolean(abortString); ;
					}
					catch
					{
					}
				}

				// clear global variables
				GlobalVariable.GVariables.Clear();

				// load from grid
				updatingGlobalVariables = true;
				// The store was just cleared, so a variable whose row is gone from the grid is not
				// written back.
				foreach (GVRow gvRow in this.GlobalVariableList)
				{
					try
					{
						string gvName = gvRow.GVName.Trim();
						// A row with a null name or value throws in Trim and is skipped by the
						// catch; rows with blank names are never written.
						string gvValue = gvRow.GVValue.Trim();
						if (gvName.Trim().Length > 0)
						{
							GlobalVariable.SetGlobalVariable(gvName, gvValue);
						}
					}
					catch
					{
						// ignore errors and continue
					}
				}

				// restore OLD Style QSPR_STOP and QSPR_ABORT variables
				GlobalVariable.SetGlobalVariable("QSPR_STOP", stopDefined.ToString());
				// The flags read before the clear overwrite any grid edit to these names: if
				// QSPR_STOP held "true" and its row was changed to "false", QSPR_STOP and QTM_STOP
				// both end up as "True".
				GlobalVariable.SetGlobalVariable("QSPR_ABORT", abortDefined.ToString());

				// update new QTM variables by copying the value from the old QSPR variables
				GlobalVariable.SetGlobalVariable("QTM_STOP", stopDefined.ToString());
				GlobalVariable.SetGlobalVariable("QTM_ABORT", abortDefined.ToString());

			}
			catch
			{
				// ignore errors				
			}
			finally
			{
				// Reset even after an exception, because otherwise later store events would never
				// reach the grid.
				updatingGlobalVariables = false;
			}
		}

		private void GlobalVariable_OnGlobalVariableChange(object sender, GlobalVariableEventArgs e)
		{
			LoadVariables(e);
		}

		private void LoadVariables(GlobalVariableEventArgs e)
		{
			if (this.updatingGlobalVariables == false)
			{
				// When the call is made off the grid's thread, it is posted again through
				// BeginInvoke with the same argument and this pass returns.
				if (this.gvGrid.InvokeRequired())
				{
					this.gvGrid.BeginInvoke(() => this.LoadVariables(e));
					return;
				}

				// An event that names one variable updates only that row; a null e or a missing
				// name re-reads every stored variable and then drops the rows whose names are
				// gone.
				if (e != null && e.GVName != null)
				{
					this.UpdateValue(e.GVName, e.GVValue);
				}
				else
				{
					string gvValue;
					foreach (string gvName in GlobalVariable.GVariables.Keys)
					{
						if (GlobalVariable.GetGlobalVariable(gvName, out gvValue))
						{
							this.UpdateValue(gvName, gvValue);
						}
					}

					this.RemoveDeletedGlobals();
				}
			}
		}

		private void RemoveDeletedGlobals()
		{
			// Starts from every grid name and removes each name still found in the store; any name
			// left over, such as a row X after X was deleted from the store, is taken out of both
			// the list and the dictionary.
			List<string> missingNow = this.GlobalVariables.Keys.ToList();
			foreach (string gvName in GlobalVariable.GVariables.Keys)
			{
				if (missingNow.Contains(gvName, StringComparer.InvariantCultureIgnoreCase))
				{
					missingNow.Remove(gvName);
				}
			}

			foreach (string gvName in missingNow)
			{
				this.GlobalVariableList.Remove(this.GlobalVariables[gvName]);
				this.GlobalVariables.Remove(gvName);
			}
		}

		private void AddValue(string gvName, string gvValue)
		{
			try
			{
				// The indexer overwrites an existing key, so when a second row has the same name,
				// the dictionary points to the newer row.
				GVRow gvRow = new GVRow { GVName = gvName, GVValue = gvValue };
				this.GlobalVariableList.Add(gvRow);
				this.GlobalVariables[gvName] = gvRow;
			}
			catch (Exception)
			{
			}
		}

		private void RekeyVariables()
		{
			this.GlobalVariables.Clear();
			foreach (GVRow gvRow in this.GlobalVariableList)
			{
				if (gvRow.GVName != null)
				{
					// Names are stored trimmed and null names are skipped; when two rows share a
					// name, the later row wins.
					this.GlobalVariables[gvRow.GVName.Trim()] = gvRow;
				}
			}
		}

		private void UpdateValue(string gvName, string gvValue)
		{
			try
			{
				if (this.updatingGlobalVariables == false)
				{
					if (this.gvGrid.InvokeRequired())
					{
						this.gvGrid.BeginInvoke(() => this.UpdateValue(gvName, gvValue));
						return;
					}

					// An unknown name gets a new row; a known name only changes GVValue, whose
					// PropertyChanged updates the grid cell.
					if (this.GlobalVariables.ContainsKey(gvName) == false)
					{
						this.AddValue(gvName, gvValue);
					}
					else
					{
						this.GlobalVariables[gvName].GVValue = gvValue;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public ObservableCollection<GVRow> GlobalVariableList { get; set; }

		public bool ReadOnly { get; set; }

		public bool IsEditable
		{
			get { return !this.ReadOnly; }
		}

		private void QSecurity_UserAccessLevelChanged(object sender, UserAccessLevelChangedEventArgs e)
		{
			try
			{
				// The Update button is
				// never disabled here.
				switch (e.UserAccessLevel)
				{
					// Operator locks the grid and the add and remove buttons; Technician and
					// Engineer unlock them, and any other level leaves them unchanged.
					case AccessLevel.Operator:
						// disable editing
						this.btnAdd.IsEnabled = false;
						this.btnRemove.IsEnabled = false;
						this.gvGrid.IsEnabled = false;
						break;

					case AccessLevel.Technician:
					case AccessLevel.Engineer:
						// enable editing
						this.btnAdd.IsEnabled = true;
						this.btnRemove.IsEnabled = true;
						this.gvGrid.IsEnabled = true;
						break;
				}
			}
			catch
			{
				// ignore						
			}
		}

		private void btnAdd_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// add a new row
				this.AddValue(string.Empty, string.Empty);

				// focus on the new row and cell
				gvGrid.Focus();
				// The new row is found through its empty-string key and made the current cell in
				// the first column, so BeginEdit opens its name for typing.
				this.gvGrid.SelectedItem = this.GlobalVariables[string.Empty];
				int iSelected = this.gvGrid.Items.IndexOf(this.gvGrid.SelectedItem);
				gvGrid.CurrentCell = new DataGridCellInfo(gvGrid.Items[iSelected], gvGrid.Columns[0]);

				// edit it
				gvGrid.BeginEdit();
			}
			catch
			{
				// ignore							
			}
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string selectedRowName = string.Empty;

				// check if user wants to delete					
				GVRow selectedGvRow = this.gvGrid.SelectedItem as GVRow;
				if (selectedGvRow != null)
				{
					// delete only if the user is sure
					MessageBoxResult result = MessageBox.Show(
						Application.Current.MainWindow,
						"Do you want to delete the selected Global Variable" + selectedRowName + " ?",
						"QSPR Message Center - Warning",
						MessageBoxButton.YesNo,
						MessageBoxImage.Exclamation);
					// After a confirmed removal the store is rebuilt from the grid, so the
					// variable leaves the store as well.
					if (result == MessageBoxResult.Yes)
					{
						this.RemoveSelectedRow(selectedGvRow);
						this.gvGrid.Refresh();
						this.ApplyChanges();
					}
				}
			}
			catch
			{
				// ignore
			}
		}

		private void RemoveSelectedRow(GVRow selectedItem)
		{
			if (selectedItem != null)
			{
				this.GlobalVariables.Remove(selectedItem.GVName);
				this.GlobalVariableList.Remove(selectedItem);
			}
		}

		private void btnUpdate_Click(object sender, RoutedEventArgs e)
		{
			// Builds a plugin message in the SPECIAL_MESSAGE category and raises
			// UserPluginMessage; with no subscriber nothing happens.
			TTDPluginEventArgs fakeConfigEventArgs = new TTDPluginEventArgs();
			fakeConfigEventArgs.MessageCategory = CallbackCategory.SPECIAL_MESSAGE;
			fakeConfigEventArgs.Key = "Update Global Variables with Tester Config";
			fakeConfigEventArgs.Message = "Update Global Variables";
			OnUserPluginHandler(this, fakeConfigEventArgs);
		}

		/// <summary>
		/// Delegate class for User Plugin Message Event Handler
		/// </summary>
		public delegate void UserPluginMessageEventHandler(object sender, TTDPluginEventArgs e);

		/// <summary>
		/// Occurs when the view sends a plugin message.
		/// </summary>
		public event UserPluginMessageEventHandler UserPluginMessage;

		/// <summary>
		/// Raises the OnUserPluginHandler event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A TTDPluginEventArgs that contains the event data.</param>
		protected void OnUserPluginHandler(object sender, TTDPluginEventArgs e)
		{
			if (this.UserPluginMessage != null)
			{
				this.UserPluginMessage(sender, e);
			}
		}

		/// <summary>
		/// Sets the first column's sort arrow and replaces all sort descriptions with one on that
		/// column's SortMemberPath; passing null clears the sorting.
		/// </summary>
		private void UpdateSort(ListSortDirection? sortDirection = System.ComponentModel.ListSortDirection.Ascending)
		{
			// Sort by the first column
			this.gvGrid.Columns[0].SortDirection = sortDirection;

			this.gvGrid.Items.SortDescriptions.Clear();
			if (sortDirection.HasValue)
			{
				this.gvGrid.Items.SortDescriptions.Add(new SortDescription(this.gvGrid.Columns[0].SortMemberPath, sortDirection.Value));
			}
			this.gvGrid.Items.Refresh();
		}
    }
}
