/*
 * Base class for the settings screens: it feeds every touch to a gesture detector, and a left
 * fling opens HelpDialogActivity with the subclass's help image prefix and count, or shows a toast
 * when the count is zero. Subclasses override HelpFilePrefix and HelpFilesCount to supply their
 * help images and call base.OnCreate before SetContentView. IsHelpActivityEnabled lets a subclass
 * switch the swipe handling off.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using System;
using WearBeeping.Common;

namespace WearBeeping.Impl
{
    [Activity(Label = "BaseActivity")]

    public class BaseActivity : Activity
    {
        private GestureDetector gestureDetector;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var gestureListener = new GestureListener();
            gestureListener.SwipeLeft += (sender, args) => ShowHelpDialog();
            gestureDetector = new GestureDetector(this, gestureListener);
            // The no-title request has to come before any content is set, which holds because
            // subclasses call SetContentView only after base.OnCreate returns.
            RequestWindowFeature(WindowFeatures.NoTitle);
        }

        protected virtual string HelpFilePrefix => "";
        protected virtual int HelpFilesCount => 0;
        private void ShowHelpDialog()
        {
            if(HelpFilesCount == 0)
            {
                NoHelpAvailabelMessage.ShowAsToast(this);
            }
            else
            {
                var intent = new Intent(this, typeof(HelpDialogActivity));
                // HelpDialogActivity reads these two extras, and the count becomes its last image
                // index, so a count of 4 shows images 1 through 4.
                intent.PutExtra("help_file_prefix", HelpFilePrefix);
                intent.PutExtra("last_image_index", HelpFilesCount);
                StartActivity(intent);
            }
        }

        public string NoHelpAvailabelMessage => Resources.GetString(Resource.String.no_help_available_message);


        /// <summary>
        /// When false, touches bypass the detector, so a swipe no longer opens help.
        /// </summary>
        protected bool IsHelpActivityEnabled = true;
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            if(IsHelpActivityEnabled)
            {
                // The detector sees the event first, but its return value is ignored, so normal
                // dispatch to child views still follows.
                gestureDetector.OnTouchEvent(ev);
                return base.DispatchTouchEvent(ev);
            }
            else
            {
                return base.DispatchTouchEvent(ev);
            }
        }

        protected class GestureListener : GestureDetector.SimpleOnGestureListener
        {
            private static int SWIPE_DISTANCE_THRESHOLD = 100;
            private static int SWIPE_VELOCITY_THRESHOLD = 100;

            public event EventHandler SwipeRight;
            public event EventHandler SwipeLeft;

            /// <summary>
            /// Returning true for the down event keeps the detector tracking the gesture, so a
            /// later fling is reported.
            /// </summary>
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }

            public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                float distanceX = e2.GetX() - e1.GetX();
                float distanceY = e2.GetY() - e1.GetY();
                // A fling counts as a swipe only if it is mostly horizontal and both its distance
                // and velocity exceed 100: dx -150, dy 40, vx -800 passes and raises SwipeLeft,
                // while dx -150 with dy 200 is rejected.
                if (Math.Abs(distanceX) > Math.Abs(distanceY) && Math.Abs(distanceX) > SWIPE_DISTANCE_THRESHOLD
                        && Math.Abs(velocityX) > SWIPE_VELOCITY_THRESHOLD)
                {
                    // Both events are raised with a null sender and null args; only SwipeLeft has
                    // a subscriber in this class.
                    if (distanceX > 0)
                        SwipeRight?.Invoke(null, null);
                    else
                        SwipeLeft?.Invoke(null, null);
                    return true;
                }
                return false;
            }
        }
    }

}
