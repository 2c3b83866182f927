/*
 * Shows a small round floating button in the bottom-right corner as a transparent modal page over
 * the app. Tapping it removes the modal and, when the main page is a MasterPage whose current page
 * is a DetailsPage bound to an ApprovalViewModel, loads today's missing registrations and opens a
 * MainPopupPage with them if any exist. Closing that larger popup fades it out and shows this same
 * button again, so the two alternate. Pressing back removes the button and sends the MasterPage to
 * its previous history page.
 */
using TelleBex.XamarinApp.Helpers;
using TelleBex.XamarinApp.Views.Approval;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TelleBex.XamarinApp.Views
{
    public class MiniPopupPage : ContentPage, IHandleBackButton
    {
        private Frame popupFrame;
        private MasterPage master;

        public MiniPopupPage(List<Base.Models.MissingManagerDataModel> missing)
        {
            // master stays null when the main page is not a MasterPage; then tap and back only pop
            // this modal.
            if(Xamarin.Forms.Application.Current.MainPage is MasterPage m)
            {
                master = m;
            }

            // The modal covers the whole screen, so a transparent background keeps the page
            // underneath visible around the button.
            BackgroundColor = Color.Transparent;

            // A Frame around the label that looks like a flat circle
            popupFrame = new Frame
            {
                WidthRequest = 55, HeightRequest = 55,
                CornerRadius = 28, BackgroundColor = Color.FromHex("#ffce92"), HasShadow = true,
                Padding = 0
            };
            var label = new Label()
            {
                Text = "↺", FontSize = 47, FontAttributes = FontAttributes.Bold, TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, -10, 0, 0)
            };
            popupFrame.Content = label;

            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += (s, e) =>
            {
                OnPopupTapped(s,e);
            };
            popupFrame.GestureRecognizers.Add(tapGesture);

            // Outer grid for positioning at bottom-right, margin from right & bottom
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(10, 0, 10, 45) // margin right=10, bottom=45
            };
            grid.Children.Add(popupFrame);

            Content = grid;
        }

        /// <summary>
        /// Show this popup as a modal page with fade-in animation.
        /// </summary>
        public async System.Threading.Tasks.Task ShowAsync()
        {
            // Pushed without the page animation; the visible entrance is the frame fade below, 0
            // to 1 over 250 ms.
            await Application.Current.MainPage.Navigation.PushModalAsync(this, false);
            popupFrame.Opacity = 0;
            await popupFrame.FadeTo(1, 250, Easing.SinOut);
        }

        public async System.Threading.Tasks.Task<bool> HandleBackButtonAsync()
        {
            // Returning true below reports the back press as handled.
            await Application.Current.MainPage.Navigation.PopModalAsync(false); // Pop insted of hide
            if(master != null)
            {
                var previousPage = master.HistoryPreviousPage();
                // A null previous page means no history to return to, so only the modal is
                // removed.
                if(previousPage != null)
                {
                    master.GoBackTo(previousPage);
                }
            }
            return true;
        }

        private async void OnPopupTapped(object s, EventArgs e)
        {
            // Popped first, so the button disappears even when no popup follows.
            await Application.Current.MainPage.Navigation.PopModalAsync(false); // Pop insted of hide
            if(master != null)
            {
                if(master.HistoryCurrentPage() is DetailsPage p)
                {
                    if(p.BindingContext is ViewModels.Forms.ApprovalViewModel vm)
                    {
                        var missingRes = await vm.GetMissingRegistrations(DateTime.Today);
                        // A null result or an empty list both skip the popup.
                        if(missingRes?.Count > 0)
                        {
                            var mainPopup = new MainPopupPage(missingRes);
                            // Closing re-pushes this same instance, restoring the button after the
                            // larger popup goes away.
                            mainPopup.OnCloseClicked = async () =>
                            {
                                await mainPopup.FadeOutAndClose();
                                await ShowAsync();
                            };
                            await mainPopup.ShowAsync();
                        }
                    }
                }
            }
        }
    }
}
