/*
 * Runs in-app navigation on a single page by moving each target page's content into one of two
 * stacked placeholders. GoTo fills the hidden placeholder, slides or switches it into view, and
 * flips ActiveContentView. It then records the page in a history list that sets the view model's
 * title. Back navigation and GoBackTo trim that list and call GoTo without adding to it. A mini
 * popup button for DetailsPage lists today's missing registrations, and overlays are added to the
 * current page's root layout.
 */
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.Views.Approval;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TelleBex.XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterPage : ContentPage
    {
        /// <summary>
        /// Holds 1 or 2 and picks which placeholder counts as the visible one.
        /// </summary>
        private int ActiveContentView { get; set; }

        private StackLayout currentPlaceHolder
        {
            get { return ActiveContentView == 1 ? StackPlaceholder1 : StackPlaceholder2; }
        }

        private StackLayout nextPlaceHolder
        {
            get { return ActiveContentView == 1 ? StackPlaceholder2 : StackPlaceholder1; }
        }

        public CustomBasePage CurrentPage { get; set; }

        private List<CustomBasePage> history = new List<CustomBasePage>();
        private readonly List<AbsoluteLayout> _overlays = new List<AbsoluteLayout>();

        public MasterPage()
        {
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            // Starting at 2 makes StackPlaceholder2 current, so the first navigation loads into
            // StackPlaceholder1.
            ActiveContentView = 2;
            InitializeComponent();

            this.BindingContext = new ViewModels.MasterViewModel();

            MiniPopupButton.Clicked += async (s, e) =>
            {
                // Acts only when the current page is a DetailsPage whose binding context is an
                // ApprovalViewModel.
                if (CurrentPage is DetailsPage d &&
                    d.BindingContext is ViewModels.Forms.ApprovalViewModel vm)
                {
                    var missing = await vm.GetMissingRegistrations(DateTime.Today);
                    // A null list and an empty list both compare false here, so no popup opens.
                    if (missing?.Count > 0)
                    {
                        var mainPopup = new MainPopupPage(missing);
                        // ShowMiniPopupButton checks the page type again, so the button comes back
                        // only if a DetailsPage is still current.
                        mainPopup.OnCloseClicked = async () =>
                        {
                            await mainPopup.FadeOutAndClose();
                            ShowMiniPopupButton();
                        };
                        // The button stays hidden while the popup is open and is restored only
                        // through OnCloseClicked.
                        HideMiniPopupButton();
                        await mainPopup.ShowAsync();
                    }
                }
            };

            MiniPopupButton.IsVisible = false;
        }


        // -----------------------------------------------------------------------
        // MINI-POPUP ÉS GOMBOK

        public void ShowMiniPopupButton()
        {
            MiniPopupButton.IsVisible = CurrentPage is DetailsPage;
        }

        public void HideMiniPopupButton()
        {
            MiniPopupButton.IsVisible = false;
        }
        // -----------------------------------------------------------------------


        // -----------------------------------------------------------------------
        // HISTORY-SEGÉDEK (lista indexelése)

        public CustomBasePage HistoryPreviousPage()
        {
            // With history [A, B, C] this returns B; with fewer than two entries it returns null.
            return history.Count > 1 ? history[history.Count - 2] : null;
        }

        public CustomBasePage HistoryCurrentPage()
        {
            return history.Count > 0 ? history[history.Count - 1] : null;
        }
        // -----------------------------------------------------------------------


        public async Task GoTo(CustomBasePage contentPage,
                               bool animate = true,
                               bool invertDirection = false,
                               bool addToHistory = true)
        {
            const uint duration = 300;

            if (animate)
            {
                // SetNewContent also sets CurrentPage, so the page is current before the slide
                // begins.
                SetNewContent(nextPlaceHolder, contentPage);
                await Task.WhenAll(new List<Task>
                {
                    hide(currentPlaceHolder, duration, invertDirection),
                    show(nextPlaceHolder,   duration, invertDirection)
                });
            }
            else
            {
                currentPlaceHolder.IsVisible = false;
                SetNewContent(nextPlaceHolder, contentPage);
                // An earlier slide left this placeholder hidden and moved aside.
                nextPlaceHolder.TranslationX = 0;
                nextPlaceHolder.IsVisible = true;
            }

            // Flipped after both branches so that currentPlaceHolder now names the placeholder
            // that was just shown.
            ActiveContentView = ActiveContentView == 1 ? 2 : 1;

            if (addToHistory)
            {
                history.Add(contentPage);
                ((ViewModels.MasterViewModel)BindingContext).SetTitleByHistory(history);
            }

            contentPage.OnNavigatedTo();

            // CurrentPage is already the new page here, so leaving a DetailsPage hides the button.
            if (!(CurrentPage is DetailsPage))
                HideMiniPopupButton();
        }

        /// <summary>
        /// Always returns true, so the platform back action never leaves this page. At the root, or
        /// when the previous page has CanGoBackTo false, nothing happens.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (history.Count > 1)
            {
                var previous = history[history.Count - 2];
                var current = history[history.Count - 1];

                if (previous.CanGoBackTo)
                {
                    history.Remove(current);
                    // The inverted slide brings the previous page in from the left. GoTo is not
                    // awaited, so the title below is set while the animation runs.
                    GoTo(previous, true, true, false);
                    ((ViewModels.MasterViewModel)BindingContext).SetTitleByHistory(history);
                }
            }
            return true;
        }

        public void GoBackTo(CustomBasePage contentPage)
        {
            if (history.Count > 1)
            {
                int idx = history.IndexOf(contentPage);
                // With history [A, B, C, D], GoBackTo(B) gives idx 1 and keeps [A, B]. A page not
                // in the list gives idx -1, and Take(0) leaves the history empty.
                history = history.Take(idx + 1).ToList();
                GoTo(contentPage, true, true, false);

                ((ViewModels.MasterViewModel)BindingContext).SetTitleByHistory(history);
                ((ViewModels.MasterViewModel)BindingContext).ShowHistoryPageView = false;
            }
        }

        /// <summary>
        /// Moves the page's Content view into the placeholder's first child, which must be a
        /// ContentView, and copies the page's BindingContext onto the placeholder.
        /// </summary>
        private void SetNewContent(StackLayout contentView, CustomBasePage contentPage)
        {
            contentView.BindingContext = contentPage.BindingContext;
            CurrentPage = contentPage;

            ((ContentView)contentView.Children.First()).Content = contentPage.Content;
        }

        private async Task show(StackLayout contentView, uint duration, bool invertDirection)
        {
            // Positive Width starts the view off the right edge; inverted navigation starts it off
            // the left edge instead.
            contentView.TranslationX = invertDirection ? -Width : Width;
            contentView.IsVisible = true;

            await contentView.TranslateTo(0, 0, duration, Easing.CubicInOut);
        }

        private async Task hide(StackLayout contentView, uint duration, bool invertDirection)
        {
            await contentView.TranslateTo(invertDirection ? Width : -Width, 0, duration, Easing.CubicInOut);
            // Hidden only after the slide finishes, so the outgoing view stays visible while it
            // moves.
            contentView.IsVisible = false;
        }

        public void AddOverlay(AbsoluteLayout overlay)
        {
            // Nothing is added when the current page's root is not a Layout<View>, and an overlay
            // already tracked is not added twice.
            var parentLayout = CurrentPage?.Content as Layout<View>;
            if (parentLayout != null && !_overlays.Contains(overlay))
            {
                parentLayout.Children.Add(overlay);
                _overlays.Add(overlay);
            }
        }

        public void RemoveOverlay(AbsoluteLayout overlay)
        {
            var parentLayout = CurrentPage?.Content as Layout<View>;
            // Removal uses whichever page is current at call time.
            if (parentLayout != null && _overlays.Contains(overlay))
            {
                parentLayout.Children.Remove(overlay);
                _overlays.Remove(overlay);
            }
        }
    }
}
