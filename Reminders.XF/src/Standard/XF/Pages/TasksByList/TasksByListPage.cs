/*
 * Page that lists a task list's tasks under a quick-add entry and has an add button in the
 * toolbar. The quick-add entry and due-date label bind to QuickAddTitle and QuickAddDueDate, and
 * the list binds to the model's TaskList, with each row built by TemplateForItem. Tapping a row
 * opens that task in the editor, and tapping a checkbox runs the model's Toggle command. Every
 * editor gets the model's Reload as its Saved callback, so the list is refetched after a save. The
 * toolbar and quick-add handlers are wired in OnParentSet, which relies on Build, called from the
 * constructor, having created both.
 */
using System;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Concurrent;
using Utils;
using Utils.XF;
using Utils.XF.Pages;
using Calendar.Standard;
using Calendar.Standard.Domain;
using Calendar.XF;
using Calendar.XF.DayOverview;
using Reminders.Standard.XF;
using Reminders.Standard.XF.Pages.TasksByList;
using Reminders.XF;
using Reminders.Standard.Repositories;
using LordeZo;
using LordeZo.XF;
using LordeZo.XF.Fluent;
using LordeZo.Helpers;
using AutoMapper;
using Utils.Standard;
using Reminders.PCL;

namespace Reminders.Standard.XF.Pages.TasksByList
{
	public class TasksByListPage : BaseContentPage, ITasksByListPage
	{
		private ITasksByListPageModel _model;
		private IColorModeHelper _colorModeHelper;

		/// <summary>
		/// Opens the tapped task in the task editor; the list shows what it saves. The load is not
		/// awaited, so the page can appear before its data has loaded.
		/// </summary>
		void RowSelected(object sender, EventArgs e)
		{
			// The sender is the row's Frame, and its BindingContext is the TaskModel itself, set
			// by the template's "." binding.
			var content = (Frame)sender;
			var page = PageHelper.ResolvePage<IEditTaskPage>();

			var item = (TaskModel)content.BindingContext;
			page.Edit(item.Id);
			// Reload replaces the whole TaskList with fresh repository data rather than patching
			// the edited row.
			page.Saved = _model.Reload;

			this.PresentPage(page);
		}

		void CheckedTapped(object sender, EventArgs e)
		{
			var content = (Frame)sender;
			var item = (TaskModel)content.BindingContext;
			// Toggle flips item.Completed before its first await, so the icon code below already
			// reads the new state.
			_model.Toggle.Execute(item);

			// update the icon
			var checkBoxImage = (Xamarin.Forms.Image)content.FindByName("checkBoxImage");
			// The image is set only when an element named checkBoxImage is found. The template's
			// binding on Completed maps to the same two file names.
			if (checkBoxImage != null)
				checkBoxImage.Source = item.Completed ? "checkbox_list.png" : "checkbox_list_inactive.png";
		}

		public TasksByListPage(ITasksByListPageModel tasksByListPageModel, IColorModeHelper colorModeHelper, IPageHelper pageHelper) : base()
		{
			NavigationBarTextColor = Xamarin.Forms.Color.White;
			NavigationBarBackgroundColor = AppRGBA.PrimaryColor.ToXFColor();

			this._model = tasksByListPageModel;
			// The quick-add entry and its due date bind to the model.
			BindingContext = _model;
			this._colorModeHelper = colorModeHelper;
			this._log = new DelegateLogger("TasksByListPage");

			Build();
		}

		protected override void OnParentSet()
		{
			base.OnParentSet();

			var items = ToolbarItems;
			// items[0] is the Add item created at the end of Build. It opens the details editor
			// with the current ListId as its subject.
			items[0].Clicked += async (sender, e) => {
				var page = PageHelper.ResolvePage<IEditTaskDetailsPage>();
				page.Subject = _model.ListId;
				((IEditTaskPage)page).Saved = _model.Reload;
				await this.PresentPage(page);
			};

			// The entry is found by the Name given to its IconButtonView wrapper in Build.
			// Pressing return in it calls QuickAdd, which does nothing when the title is empty.
			var quickAdd = (Xamarin.Forms.Entry)FindByName("quickAdd");
			quickAdd.Completed += (sender, e) =>
			{
				_model.QuickAdd();
			};
		}

		/// <summary>
		/// The page has no loading logic of its own; the new rows appear through the TaskList
		/// binding once the model replaces the collection.
		/// </summary>
		public System.Threading.Tasks.Task LoadAsync(string id, DateTime date)
		{
			return _model.LoadAsync(id, date);
		}

		void Build()
		{
			Title = "";

			var quickAdd = new Xamarin.Forms.Entry { };
			quickAdd.Placeholder = "Enter task to add...";
			quickAdd.SetBinding(Xamarin.Forms.Entry.TextProperty, nameof(_model.QuickAddTitle));
			quickAdd.Style = AppStyleSheet.Shared.QuickAddStyle;

			var dueDate = new Label();
			dueDate.SetBinding(Label.TextProperty, nameof(_model.QuickAddDueDate));
			dueDate.Style = AppStyleSheet.Shared.DueDateStyle;

			var stackLayout = new StackLayout
			{
				Orientation= StackOrientation.Horizontal,
				Children = { quickAdd, dueDate }
			};

			var quickAddIconButton = new IconButtonView();
			quickAddIconButton.AddRelativeLayoutConstraints(parent: this);
			quickAddIconButton.Content = stackLayout;
			// nameof gives "quickAdd", which is the exact name OnParentSet looks up.
			quickAddIconButton.Name = nameof(quickAdd);
			quickAddIconButton.SetDynamicResource(IconButtonView.StyleIdProperty, AppStyleSheet.QuickAddIconButtonStyleId);
			this.Children.Add(quickAddIconButton);

			var listView = new RowListView<TaskModel>();
			// Row taps and checkbox taps both receive the row's Frame as sender, and the handlers
			// read the task from its BindingContext.
			listView.ItemTapped = RowSelected;
			listView.CheckboxTapped = CheckedTapped;
			listView.AddEnhancedGestureRecognizer = LordeZo.FeatureFlags.EnhancedRowMenu;
			listView.Bind(_model, nameof(_model.TaskList), TemplateForItem);
			listView.AddRelativeLayoutConstraints(parent: this);
			// The selection is cleared straight away, so no row stays marked as selected after a
			// tap.
			listView.ItemSelected += (_, __) => listView.SelectedItem = null;

			FindContentView().Children.Add(listView);

			// The add item opens the task editor for a new task in the list.
			ToolbarItems.Add(new ToolbarItem { Text = "Add_Task".Translate(), IconImageSource = "AddToolbarIcon" });
		}

		private object TemplateForItem(TaskModel arg)
		{
			var cell = new ViewCell();

			var frameContent = new Frame();
			// "." binds the Frame to the row's TaskModel itself, so the tap handlers can cast
			// BindingContext back to TaskModel.
			frameContent.SetBinding(IconButtonView.BindingContextProperty, ".");
			frameContent.HasShadow = false;
			frameContent.SetDynamicResource(Frame.StyleProperty, "TaskCell");

			var taskLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};

			var titleLabel = new Label();
			titleLabel.SetBinding(Label.FormattedTextProperty, nameof(TaskModel.FormattedTitle));
			titleLabel.Style = AppStyleSheet.Shared.TaskLabelStyle;

			taskLayout.Children.Add(titleLabel);

			var checkBoxImage = new Xamarin.Forms.Image();
			// true shows checkbox_list.png and false shows checkbox_list_inactive.png, the same
			// names CheckedTapped sets directly.
			checkBoxImage.SetBinding(Xamarin.Forms.Image.SourceProperty, nameof(TaskModel.Completed),
				converter: new Utils.ValueConverters.FuncPropertyConverter<bool, string>((b) => b ? "checkbox_list.png" : "checkbox_list_inactive.png"));
			checkBoxImage.SetDynamicResource(StyleIdProperty, AppStyleSheet.CheckboxStyleId);

			var stack = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Children = 
				{
					checkBoxImage, taskLayout
				}
			};

			frameContent.Content = stack;
			cell.View = frameContent;

			return cell;
		}
	}
}
