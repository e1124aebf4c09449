/*
 * Builds and shows a modal list of app changes. Rows are added to a static StackLayout body, which
 * Show wraps in a ScrollView inside a GenericDialog and pushes modally over the main page.
 * LoadChanges replaces the body, reads the change entries from an embedded JSON resource, adds one
 * tagged row per entry, and finishes with a shared DISMISS label. ShowOnNewVersion links loading
 * and showing through IAppChangesHelper and triggers them when the stored version differs from the
 * running one. All state is static and shared, so the setters, the Add methods and Show act on
 * whichever body was built last.
 */
using System;
using Xamarin.Forms;
using Utils.Logging;
using Utils.XF.Views;
using LordeZo;
using LordeZo.XF.Controls;
using Utils.Standard;
using LordeZo.XF;
using Utils.XF;
using System.Runtime.CompilerServices;

namespace Utils.Menu
{
	public static class AppChangesDialog
	{
		static Action _refresh;
		static string _title, _version;
		static StackLayout _body;

		#region Public Methods

		public static Action Refresh { [MethodImpl (MethodImplOptions.NoInlining)] set => _refresh = value; }

		public static string Title { [MethodImpl (MethodImplOptions.NoInlining)] set => _title = value; }

		public static string Version { [MethodImpl (MethodImplOptions.NoInlining)] set => _version = value; }

		/// <summary>
		/// Colours the single shared DISMISS label that LoadChanges appends to each body it builds.
		/// </summary>
		public static Color PrimaryColor { [MethodImpl (MethodImplOptions.NoInlining)] set => _close.TextColor = value; }

		/// <summary>
		/// Affects only the body that exists now; LoadChanges makes a new white body, so set this
		/// after loading.
		/// </summary>
		public static Color BackgroundColor { [MethodImpl (MethodImplOptions.NoInlining)] set => _body.BackgroundColor = value; }

		public static Color VersionColor { [MethodImpl (MethodImplOptions.NoInlining)] set { } }

		#endregion

		#region Private

		/// <summary>
		/// A single label serves the whole process; Translate() runs once, when this static
		/// property is initialised.
		/// </summary>
		static Label _close { [MethodImpl (MethodImplOptions.NoInlining)] get; } = new Label {
			BackgroundColor = Color.Transparent,
			Text = "DISMISS".Translate(),
			HorizontalOptions = LayoutOptions.CenterAndExpand,
			VerticalOptions = LayoutOptions.Center,
			TextColor = Color.FromHex("#38465C"),
			FontSize = 17,
			FontAttributes = FontAttributes.Bold,
			Margin = new Thickness(0, 33)
		};

		[MethodImpl (MethodImplOptions.NoInlining)]
		static AppChangesDialog()
		{
			// Gives the Add methods a body to write to even before LoadChanges has run.
			_body = new StackLayout { BackgroundColor = Color.White };
		}

		#endregion

		#region APIs

		/// <summary>
		/// All rows go through this overload except those from AddBlank and AddDetail, which add
		/// their own labels; each row is 13-point text inset 24 on both sides.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddText(FormattedString text) => _body.Children.Add(
				new Label {
					FormattedText = text,
					FontSize = 13,
					Margin = new Thickness(24, 0)
				}
			);

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddText(Span text) => AddText(new FormattedString { Spans = { text } });

		/// <summary>
		/// Puts a small bold tag in front of the text, separated by two spaces; AddUpdated and
		/// AddFixed build the same layout with their own tag text and colour.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddNew(Span text) => AddText(new FormattedString {
			Spans = {
				new Span {
					BackgroundColor = Color.FromHex("#F7F7F0"),
					Text = "NEW".Translate(),
					ForegroundColor = Color.FromHex("#FFC700"),
					FontAttributes = FontAttributes.Bold,
					FontSize = 10
				},
				new Span { Text = "  " },
				text
			}
		});

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddUpdated(Span text) => AddText(new FormattedString {
			Spans = {
				new Span {
					BackgroundColor = Color.FromHex("#F7F7F0"),
					Text = "UPDATED".Translate(),
					ForegroundColor = Color.FromHex("#2300E5"),
					FontAttributes = FontAttributes.Bold,
					FontSize = 10
				},
				new Span { Text = "  " },
				text
			}
		});

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddFixed(Span text) => AddText(new FormattedString {
			Spans = {
				new Span {
					BackgroundColor = Color.FromHex("#F7F7F0"),
					Text = "FIXED".Translate(),
					ForegroundColor = Color.FromHex("#017F08"),
					FontAttributes = FontAttributes.Bold,
					FontSize = 10
				},
				new Span { Text = "  " },
				text
			}
		});

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddNew(string text) => AddNew(new Span {
			FontAttributes = FontAttributes.Bold,
			FontSize = 13,
			Text = text
		});


		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddUpdated(string text) => AddUpdated(new Span {
			FontAttributes = FontAttributes.Bold,
			FontSize = 13,
			Text = text
		});

		/// <summary>
		/// The bullet is a 6-point glyph, so it sits smaller than the 13-point text beside it.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddBulletDetail(string text) => AddText(new FormattedString {
				Spans = {
					new Span {
					    Text = "●   ",
						TextColor = Color.FromHex("#BF7419"),
						FontSize = 6,
						FontAttributes = FontAttributes.Bold
					},
					new Span {
						Text = text,
						FontSize = 13
					}
				}
			});

		/// <summary>
		/// Empties the current body in place and resets the title to a fixed default; the DISMISS
		/// label is removed too and only comes back when LoadChanges runs.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void Clear()
		{
			_body.Children.Clear();
			_title = "App Changes Dialog";
			_version = null;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddBlank(double size = 5)=> _body.Children.Add(new Label { HeightRequest = size });

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddDetail(string text) => _body.Children.Add(
				new Label
				{
					BackgroundColor = Color.Transparent,
					FontSize = 13,
					Text = text,
					TextColor = Color.FromHex("#252525"),
					HorizontalTextAlignment = TextAlignment.Start,
					Margin = new Thickness(13, 0)
				}
		     );

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void AddFixed(string text) => AddFixed(new Span
		{
			FontAttributes = FontAttributes.Bold,
			FontSize = 13,
			Text = text
		});

		/// <summary>
		/// The push is not awaited, so Show returns at once; the dialog shows whatever _body and
		/// _title hold at the moment of this call.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void Show() => Application.Current.MainPage.Navigation.PushModalAsync(new GenericDialog(_title, 120,

			       new ScrollView
			       {
				       Content = _body
			       }
		       ));

		/// <summary>
		/// The changes shipped in changes.json beside the type are shown once, over the main page,
		/// on the first launch of a version that updates an earlier one.
		/// </summary>
		public static void ShowOnNewVersion(Type type)
		{
			// Both helpers come from the DI container, so they must be registered before this
			// runs.
			var app = Utils.Standard.Container.DI.Resolve<IApplicationHelper>();
			var changes = Utils.Standard.Container.DI.Resolve<Utils.Standard.Helpers.IAppChangesHelper>();
			// Loading is deferred into this callback, so the embedded JSON is read only when the
			// changes are actually shown.
			changes.ShowChanges = () =>
			{
				LoadChanges(app.AppName, "changes.json", type);
				Show();
			};

			// A null stored version means a first install, which shows nothing. For example,
			// stored 1.2 with running 1.3 queues the dialog on the main thread, while stored 1.3
			// with running 1.3 does not.
			if (InternalSettings.CurrentVersion != null && InternalSettings.CurrentVersion != app.AppVersion)
				Device.BeginInvokeOnMainThread(changes.Show);
			// The running version is stored and saved on every call, so the dialog appears once
			// per version change.
			InternalSettings.CurrentVersion = app.AppVersion;
			Utils.Standard.Container.DI.Resolve<Utils.Standard.Settings.IAppSettings>().Save();
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public static void LoadChanges(string appName, string embeddedFile, Type type)
		{
			try
			{
				// Each load starts a fresh white body, so earlier rows and any BackgroundColor set
				// before are dropped; the title becomes the app name.
				_body = new StackLayout ();
				_body.BackgroundColor = Color.White;
				_title = appName;

				// FileHandler opens the embedded file given this type and, as second, the assembly
				// of the passed type; the reader is disposed after deserializing, and a null list
				// adds no rows.
				using (var reader = new FileHandler ().EmbeddedResourceStream (
					embeddedFile,
					typeof (AppChangesDialog),
					second: type.Assembly))
					new ChangesSerializer ().Deserialize (reader)?.ForEach ((change) => {

						// An entry that has a version first gets a small green bold-italic header
						// row.
						if (change.Version != null)
							AddText (new Span {
								BackgroundColor = Color.Transparent,
								ForegroundColor = Color.FromHex ("#248A3D"),
								FontAttributes = FontAttributes.Bold | FontAttributes.Italic,
								FontSize = 10,
								Text = change.Version
							});

						// State picks the tag: New, Changed (shown as UPDATED) and Fixed get
						// tagged rows, and any other state becomes plain detail text.
						if (change.State == FileState.New)
							AddNew (change.Description);
						else if (change.State == FileState.Changed)
							AddUpdated (change.Description);
						else if (change.State == FileState.Fixed)
							AddFixed (change.Description);
						else
							AddDetail (change.Description);
					});

				_body.Children.Add (_close);
			}
			catch (Exception exc)
			{
				// On failure, rows already added stay, the error text is added to the current
				// body, and the DISMISS label is not appended unless the failure came after it.
				AddDetail ("Unable to fetch changes.");
				Log.Exception (exc, "ChangesDialog.Show");
			}
		}

		#endregion
	}
}
