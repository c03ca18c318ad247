/*
 * Shows a three-choice emoji feedback menu with like, dislike and neutral options. Picking one
 * marks feedback as sent in the stored preferences, records an analytics event carrying the chosen
 * label, shows a thank-you toast, closes the screen and cancels the feedback notification by its
 * id. The class derives from Activity rather than BaseActivity, so it has no swipe help, and it
 * starts the analytics and crash-reporting services itself in OnCreate.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Java.Text;
using Java.Util;
using Microsoft.Azure.Mobile;
using Microsoft.Azure.Mobile.Analytics;
using Microsoft.Azure.Mobile.Crashes;
using Steps.Controls;
using System.Collections.Generic;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "EmojFeedbackActivity")]
    public class EmojFeedbackActivity : Activity
    {
        /// <summary>
        /// SendEmoji cancels the notification that has this id.
        /// </summary>
        public static int FeedbackNotificationId = 666;
        private Drawable likeIcon;
        private Drawable dislikeIcon;
        private Drawable neutralIcon;

        private string LikeLabel => GetString(Resource.String.emoj_like);
        private string DislikeLabel => GetString(Resource.String.emoj_dislike);
        private string NeutralLabel => GetString(Resource.String.emoj_neutral);
        private string ThankYouForFeedbackMessage => GetString(Resource.String.emoj_thankyou_message);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The services are started before any click can reach TrackEvent in SendEmoji, and the
            // key is read from a string resource.
            MobileCenter.Start(GetString(Resource.String.analytics_key),
                   typeof(Analytics), typeof(Crashes));
            
            SetContentView(Resource.Layout.EmojFeedbackDialog);

            var menuControl = FindViewById<FlowerMenuControl>(Resource.Id.EmojFlowerMenu);

            likeIcon = GetDrawable(Resource.Drawable.emoj_like);
            dislikeIcon = GetDrawable(Resource.Drawable.emoj_dislike);
            neutralIcon = GetDrawable(Resource.Drawable.emoj_ok);

            var menu = new MenuBuilder()
                .MenuItem.WithLabel(LikeLabel).WithIcons(likeIcon).OnClick((sender, e) => SendEmoji(LikeLabel)).And
                .MenuItem.WithLabel(DislikeLabel).WithIcons(dislikeIcon).OnClick((sender, e) => SendEmoji(DislikeLabel)).And
                .MenuItem.WithLabel(NeutralLabel).WithIcons(neutralIcon).OnClick((sender, e) => SendEmoji(NeutralLabel)).And
                .Build();

            menuControl.SetMenu(menu);
        }

        private void SendEmoji(string emojiFeel)
        {
            // Preferences are loaded before the flag is set, so Store writes back the other
            // settings with their stored values.
            var userPreferences = new UserPreferences();
            userPreferences.Load(this);
            userPreferences.IsFeedbackSent = true;
            userPreferences.Store(this);

            var feedbackEvent = "Emoji feedback";
            // The value is the localized label text, so the recorded feedback depends on the
            // device language.
            var feedbackValue = new Dictionary<string, string>
            {
                { "Feedback", emojiFeel }
            };
            Analytics.TrackEvent(feedbackEvent, feedbackValue);
            ThankYouForFeedbackMessage.ShowAsToast(this);
            // Finish does not stop this method, so the notification is still cancelled after it.
            Finish();
            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.Cancel(FeedbackNotificationId);
        }
    }
}
