/*
 * Loads the app's menu and status drawables once and shares them through one lazily created
 * instance. The first call to Instance builds the object and runs Init. Init fills the main-screen
 * icons on the calling thread, then fills the rest on a background task and blocks until that task
 * ends. So every field is set before Instance returns. Later calls return the cached object
 * without touching resources.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics.Drawables;

namespace WearBeeping.Impl
{
    public class Icons
    {
        /// <summary>
        /// Public, writable fields that are filled once by Init. Several pairs come from the same
        /// resource: SoundOn and HourlySoundOn both load volume, and VibrationOn, HourlyVibrationOn
        /// and Vibrate all load vibration.
        /// </summary>
        public Drawable EnabledTimeIcon, VolumeIcon, VolumeDisabledIcon, SettingsIcon, SettingsDisabledIcon, HelpIcon, ExitIcon,
            Done,
            SoundOn,
            SoundOff,
            ProVersion,
            AudioLibrary,
            VibrationSettings,
            RateApp,
            CustomIntervalOn,
            CustomIntervalOff,
            Save,
            HourlyChime,
            DnDMode,
            CustomIntervalIcon,
            VibrationOn,
            VibrationOff,
            HourlyVibrationOn,
            HourlyVibrationOff,
            HourlySoundOn,
            HourlySoundOff,
            VibrationTraining,
            Vibrate;

        /// <summary>
        /// Cached shared object; it stays null until the first call to Instance creates it.
        /// </summary>
        private static Icons instance;

        private void InitMainScreenIcons(Context ctx)
        {
            ExitIcon = ctx.Resources.GetDrawable(Resource.Drawable.exit);
            EnabledTimeIcon = ctx.Resources.GetDrawable(Resource.Drawable.date_n_time);
            VolumeIcon = ctx.Resources.GetDrawable(Resource.Drawable.volume);
            VolumeDisabledIcon = ctx.Resources.GetDrawable(Resource.Drawable.volume_disabled);

            SettingsIcon = ctx.Resources.GetDrawable(Resource.Drawable.settings);
            SettingsDisabledIcon = ctx.Resources.GetDrawable(Resource.Drawable.settings_disabled);

            HelpIcon = ctx.Resources.GetDrawable(Resource.Drawable.help);
        }

        /// <summary>
        /// Order matters only for which thread does the loading. Wait blocks the caller until the
        /// background task has set every remaining field, so no field is read while still null. An
        /// exception thrown inside the task comes out of Wait wrapped in an AggregateException.
        /// </summary>
        private void Init(Context ctx)
        {
            InitMainScreenIcons(ctx);
            InitOtherIcons(ctx).Wait();
        }

        /// <summary>
        /// Task.Factory.StartNew runs the lambda on the default scheduler, so these resource loads
        /// happen off the calling thread. The returned task is what Init waits on.
        /// </summary>
        private Task InitOtherIcons(Context ctx)
        {
            return Task.Factory.StartNew(() =>
            {
                Done = ctx.Resources.GetDrawable(Resource.Drawable.done);
                AudioLibrary = ctx.Resources.GetDrawable(Resource.Drawable.audio_lib);
                CustomIntervalOn = ctx.Resources.GetDrawable(Resource.Drawable.custom_interval_on);
                CustomIntervalOff = ctx.Resources.GetDrawable(Resource.Drawable.custom_interval_off);
                SoundOn = ctx.Resources.GetDrawable(Resource.Drawable.volume);
                SoundOff = ctx.Resources.GetDrawable(Resource.Drawable.volume_off);
                HourlySoundOn = ctx.Resources.GetDrawable(Resource.Drawable.volume);
                HourlySoundOff = ctx.Resources.GetDrawable(Resource.Drawable.volume_off);
                ProVersion = ctx.Resources.GetDrawable(Resource.Drawable.pro_version);
                VibrationSettings = ctx.Resources.GetDrawable(Resource.Drawable.vibration_settings);
                RateApp = ctx.Resources.GetDrawable(Resource.Drawable.rate);
                Save = ctx.Resources.GetDrawable(Resource.Drawable.save);
                HourlyChime = ctx.Resources.GetDrawable(Resource.Drawable.hourly_chime);
                DnDMode = ctx.Resources.GetDrawable(Resource.Drawable.dnd_mode);
                CustomIntervalIcon = ctx.Resources.GetDrawable(Resource.Drawable.interval_settings);
                VibrationOn = ctx.Resources.GetDrawable(Resource.Drawable.vibration);
                VibrationOff = ctx.Resources.GetDrawable(Resource.Drawable.no_vibration);
                HourlyVibrationOn = ctx.Resources.GetDrawable(Resource.Drawable.vibration);
                HourlyVibrationOff = ctx.Resources.GetDrawable(Resource.Drawable.no_vibration);
                VibrationTraining = ctx.Resources.GetDrawable(Resource.Drawable.vibration_training);
                Vibrate = ctx.Resources.GetDrawable(Resource.Drawable.vibration);
            });

        }

        /// <summary>
        /// The context is used only on the first call, to load resources. Any later call returns
        /// the cached object and ignores the context it is given.
        /// </summary>
        public static Icons Instance(Context ctx)
        {
            if (instance == null)
            {
                instance = new Icons();
                instance.Init(ctx);
            }
            return instance;
        }
    }
}
