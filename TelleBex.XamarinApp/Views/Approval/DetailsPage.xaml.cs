/*
 * Shows the approval page and, when it opens, asks ApprovalViewModel for today's stops that are
 * missing registrations. If there are any, it shows them in a full-screen modal MainPopupPage.
 * While the popup is open, the master page's floating mini-popup button is hidden. When the popup
 * is closed by its button or by hardware back, the button is shown again, but only if this page is
 * still the master's current page. The currentPopup field is shared by the close handler and the
 * back handler, and whichever runs first takes it and clears it. MainPopupPage builds its whole
 * layout in code: a header, a scrolling list of cards, and a close button. It opens and closes by
 * pushing and popping itself as a modal page, with a slide animation on its frame.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelleBex.XamarinApp.CustomControls;
using TelleBex.XamarinApp.ViewModels.Forms;
using System.Threading.Tasks;
using TelleBex.Base.Models;
using TelleBex.XamarinApp.Models;
using TelleBex.XamarinApp.Helpers;

namespace TelleBex.XamarinApp.Views.Approval
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsPage : CustomFormPage
    {
        /// <summary>
        /// Non-null only while a popup is open. The close handler and the hardware back path both
        /// set it back to null as the fade-out starts.
        /// </summary>
        private MainPopupPage currentPopup;

        public DetailsPage(Page fromPage = null)
        {
            InitializeComponent();
            Title = "Godkend";
            BindingContext = new ApprovalViewModel();
        }

        /// <summary>
        /// Runs as async void, so callers cannot await it. The popup check finishes first, but the
        /// popup itself is queued and may appear only after the button has been hidden here.
        /// </summary>
        public override async void OnNavigatedTo()
        {
            base.OnNavigatedTo();
            await CheckAndShowPopup();
            
            // Skjul flydende knap mens popup er åben
            if (Application.Current.MainPage is MasterPage master && master.CurrentPage == this)
            {
                master.HideMiniPopupButton();
            }
        }

        private async Task CheckAndShowPopup()
        {
            if (BindingContext is ApprovalViewModel viewModel)
            {
                var missingData = await viewModel.GetMissingRegistrations(DateTime.Today);
                // The null-conditional makes a null result and an empty list behave the same way:
                // no popup is shown.
                if (missingData?.Count > 0)
                {
                    // The popup is pushed from a queued main-thread callback after a 50 ms pause.
                    // CheckAndShowPopup therefore returns without waiting for the popup to appear.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(50);
                        await ShowMainPopup(missingData);
                    });
                }
            }
        }

        private async Task ShowMainPopup(List<MissingManagerDataModel> missingData)
        {
            // This overwrites any popup already stored here; the close handler and back handler
            // then act only on the newest one.
            currentPopup = new MainPopupPage(missingData);
            // The handler reads the currentPopup field rather than capturing this popup. Whichever
            // popup is stored when the handler runs is the one that gets closed.
            currentPopup.OnCloseClicked = async () =>
            {
                // Taken at once, so a second press while the popup fades closes nothing more.
                var popup = currentPopup;
                currentPopup = null;
                if (popup == null) return;
                await popup.FadeOutAndClose();
                // Vis flydende knap igen når popup er lukket
                if (Application.Current.MainPage is MasterPage shownMaster && shownMaster.CurrentPage == this)
                {
                    shownMaster.ShowMiniPopupButton();
                }
            };
            
            // Skjul flydende knap når popup vises
            if (Application.Current.MainPage is MasterPage master)
            {
                master.HideMiniPopupButton();
            }
            
            // Completes after the modal push and the slide-in animation have both finished.
            await currentPopup.ShowAsync();
        }

        // Viser popuppen igen
        public async Task ShowMainPopupAgain()
        {
            // Re-queries today's data on each call, so a popup opens only if registrations are
            // still missing. There is no 50 ms main-thread delay here, unlike the first showing.
            if (BindingContext is ApprovalViewModel viewModel)
            {
                var missingData = await viewModel.GetMissingRegistrations(DateTime.Today);
                if (missingData?.Count > 0)
                {
                    await ShowMainPopup(missingData);
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the page stays open and only the popup
            // closes. Clearing the field first makes a second press during the fade fall through
            // to the base behaviour.
            if (currentPopup != null)
            {
                var popup = currentPopup;
                currentPopup = null;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await popup.FadeOutAndClose();
                    // Vis flydende knap igen når popup er lukket med hardware back
                    if (Application.Current.MainPage is MasterPage master && master.CurrentPage == this)
                    {
                        master.ShowMiniPopupButton();
                    }
                });
                return true;
            }

            // With no popup open, back navigation proceeds as usual.
            return base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Sørg for at flydende knap er skjult når siden forlades
            if (Application.Current.MainPage is MasterPage master)
            {
                // Hides the button on any exit from the page, whether or not a popup was open.
                master.HideMiniPopupButton();
            }
        }
    }

    /// <summary>
    /// Full-screen modal that lists missing registrations. The owner supplies the close behaviour
    /// through OnCloseClicked; without it, neither the close button nor HandleBackButtonAsync
    /// closes the page.
    /// </summary>
    public class MainPopupPage : ContentPage, IHandleBackButton
    {
        private List<MissingManagerDataModel> missingData;
        public Func<Task> OnCloseClicked { get; set; }
        private Frame popupFrame;

        public MainPopupPage(List<MissingManagerDataModel> missing)
        {
            missingData = missing;
            
            // Popup frame
            popupFrame = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 10,
                HasShadow = true,
                Padding = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Two equal columns; each card frame spans both, so the list is one card wide.
            var messageGrid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition {  },
                    new ColumnDefinition {  }
                }
            };

            // Row index for the next card. Each item adds one auto-height row, so three items fill
            // rows 0, 1 and 2.
            var t = 0;
            foreach (var regi in missingData)
            {
                // Card layout: CHR in column 0 (twice the width of column 1) and the time in
                // column 1 on the first row, with the address across both columns on the second
                // row.
                var card = new Grid
                {
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                        new ColumnDefinition {  }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition(),
                        new RowDefinition()
                    }
                };

                card.Children.Add(new Label
                {
                    FontSize = 16,
                    FormattedText = new FormattedString
                    {
                        Spans = 
                        { 
                            new Span { Text = "CHR: ", FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#2D0A0B") },
                            new Span { Text = regi.CHR }
                        }
                    }
                }, 0, 0);

                card.Children.Add(new Label
                {
                    FontSize = 16,
                    FormattedText = new FormattedString
                    {
                        Spans = 
                        { 
                            new Span { Text = "Tid: ", FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#2D0A0B") },
                            new Span { Text = $"{regi.TimeStamp:HH:mm}" ?? "" }
                        }
                    }
                }, 1, 0);

                card.Children.Add(new Label
                {
                    FontSize = 16,
                    TextColor = Color.Black,
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    FormattedText = new FormattedString
                    {
                        Spans = 
                        { 
                            new Span { Text = "Adresse: ", FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#2D0A0B") },
                            new Span { Text = regi.Address, FontSize = 14 }
                        }
                    }
                }, 0, 1);
                // Children[2] is the address label only because it is the third child added.
                // Inserting or reordering labels above it would make the span apply to a different
                // view.
                Grid.SetColumnSpan(card.Children[2], 2);

                // Each card is fixed at a requested height of 70, so a long address wraps inside
                // that height rather than growing the card.
                var frame = new Frame
                {
                    BackgroundColor = Color.FromRgba(236, 200, 201, 100),
                    CornerRadius = 4,
                    Margin = new Thickness(0, 0, 0, 5),
                    HeightRequest = 70,
                    Padding = new Thickness(10, 5),
                    Content = card
                };

                messageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                messageGrid.Children.Add(frame, 0, t);
                Grid.SetColumnSpan(frame, 2);
                t++;
            }

            ScrollView listScrollView = new ScrollView
            {
                Content = messageGrid,
            };

            var contentFrame = new Frame
            {
                Content = listScrollView,
                BackgroundColor = Color.FromHex("#EFEFEF"),
                CornerRadius = 4,
                HasShadow = true,
                Padding = new Thickness(15, 15, 15, 0),
                Margin = new Thickness(15, 15, 15, 0)
            };

            var closeButton = new Button
            {
                Text = "Luk",
                BackgroundColor = Color.FromHex("#ffce92"),
                TextColor = Color.Black,
                CornerRadius = 4
            };
            closeButton.Clicked += async (s, e) =>
            {
                if (OnCloseClicked != null)
                    await OnCloseClicked();
            };
            closeButton.Margin = new Thickness(15);

            var headerFrame = new Frame
            {
                CornerRadius = 0,
                BackgroundColor = Color.FromHex("#357B64"),
                Padding = 0,
                HasShadow = false,
                Content = new Label
                {
                    Text = "Stop på CHR som mangler manager data",
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 17,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                },
            };


            // Three rows: a 55-unit header, the scrolling list filling the remaining space, and an
            // 80-unit row for the close button.
            var popupContentGrid = new Grid
            {
                RowDefinitions = 
                { 
                    new RowDefinition { Height = 55 }, 
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = 80 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            popupContentGrid.Children.Add(headerFrame, 0, 0);
            popupContentGrid.Children.Add(contentFrame, 0, 1);
            popupContentGrid.Children.Add(closeButton, 0, 2);

            popupFrame.Content = popupContentGrid;
            
            // Star rows of 1.5, 7 and 1.5 place the popup frame in the middle row, which gets 7 /
            // 10 of the height left after the 10-unit padding. The semi-transparent black
            // background covers the rest of the page.
            var mainGrid = new Grid
            {
                RowDefinitions = 
                { 
                    new RowDefinition { Height = new GridLength(1.5, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(7, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1.5, GridUnitType.Star) }
                },
                BackgroundColor = Color.FromRgba(0, 0, 0, 0.6),
                Padding = new Thickness(10)
            };

            mainGrid.Children.Add(popupFrame, 0, 1);
            Content = mainGrid;
        }

        public async Task ShowAsync()
        {
            // The modal is pushed without the platform's animation; the frame's own translation is
            // the only animation.
            await Application.Current.MainPage.Navigation.PushModalAsync(this, false);
            await popupFrame.TranslateTo(0, 0, 400, Easing.SinOut);
        }

        public async Task FadeOutAndClose()
        {
            // Slides the frame down by the main page's height over 300 ms before popping. The
            // popup stays on screen during the slide and is removed without a second animation.
            await popupFrame.TranslateTo(0, Application.Current.MainPage.Height, 300, Easing.SinIn);
            await Application.Current.MainPage.Navigation.PopModalAsync(false);
        }

        /// <summary>
        /// Returns true after running the owner's close handler. It returns false when no handler
        /// is set, leaving the back press unhandled.
        /// </summary>
        public async Task<bool> HandleBackButtonAsync()
        {
            if (OnCloseClicked != null)
            {
                await OnCloseClicked();
                return true;
            }
            return false;
        }
    }
}
