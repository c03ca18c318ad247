#pragma warning disable 1591

namespace PhoneBeeping {
	
	
	/// <summary>Resource designer class</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Steps.Controls.Resource.Drawable.done = global::PhoneBeeping.Resource.Drawable.done;
			global::WearBeeping.Impl.Resource.Attribute.hourFormat = global::PhoneBeeping.Resource.Attribute.hourFormat;
			global::WearBeeping.Impl.Resource.Drawable.alarm_off = global::PhoneBeeping.Resource.Drawable.alarm_off;
			global::WearBeeping.Impl.Resource.Drawable.alarm_off_disabled = global::PhoneBeeping.Resource.Drawable.alarm_off_disabled;
			global::WearBeeping.Impl.Resource.Drawable.alarm_on = global::PhoneBeeping.Resource.Drawable.alarm_on;
			global::WearBeeping.Impl.Resource.Drawable.alarm_on_disabled = global::PhoneBeeping.Resource.Drawable.alarm_on_disabled;
			global::WearBeeping.Impl.Resource.Drawable.audio_lib = global::PhoneBeeping.Resource.Drawable.audio_lib;
			global::WearBeeping.Impl.Resource.Drawable.bell = global::PhoneBeeping.Resource.Drawable.bell;
			global::WearBeeping.Impl.Resource.Drawable.custom_interval_off = global::PhoneBeeping.Resource.Drawable.custom_interval_off;
			global::WearBeeping.Impl.Resource.Drawable.custom_interval_on = global::PhoneBeeping.Resource.Drawable.custom_interval_on;
			global::WearBeeping.Impl.Resource.Drawable.date_n_time = global::PhoneBeeping.Resource.Drawable.date_n_time;
			global::WearBeeping.Impl.Resource.Drawable.dnd_mode = global::PhoneBeeping.Resource.Drawable.dnd_mode;
			global::WearBeeping.Impl.Resource.Drawable.done = global::PhoneBeeping.Resource.Drawable.done;
			global::WearBeeping.Impl.Resource.Drawable.emoj_dislike = global::PhoneBeeping.Resource.Drawable.emoj_dislike;
			global::WearBeeping.Impl.Resource.Drawable.emoj_like = global::PhoneBeeping.Resource.Drawable.emoj_like;
			global::WearBeeping.Impl.Resource.Drawable.emoj_ok = global::PhoneBeeping.Resource.Drawable.emoj_ok;
			global::WearBeeping.Impl.Resource.Drawable.exit = global::PhoneBeeping.Resource.Drawable.exit;
			global::WearBeeping.Impl.Resource.Drawable.half_hour = global::PhoneBeeping.Resource.Drawable.half_hour;
			global::WearBeeping.Impl.Resource.Drawable.half_hour_disabled = global::PhoneBeeping.Resource.Drawable.half_hour_disabled;
			global::WearBeeping.Impl.Resource.Drawable.half_hour_off = global::PhoneBeeping.Resource.Drawable.half_hour_off;
			global::WearBeeping.Impl.Resource.Drawable.half_hour_off_disabled = global::PhoneBeeping.Resource.Drawable.half_hour_off_disabled;
			global::WearBeeping.Impl.Resource.Drawable.help = global::PhoneBeeping.Resource.Drawable.help;
			global::WearBeeping.Impl.Resource.Drawable.help_1 = global::PhoneBeeping.Resource.Drawable.help_1;
			global::WearBeeping.Impl.Resource.Drawable.help_2 = global::PhoneBeeping.Resource.Drawable.help_2;
			global::WearBeeping.Impl.Resource.Drawable.help_3 = global::PhoneBeeping.Resource.Drawable.help_3;
			global::WearBeeping.Impl.Resource.Drawable.help_4 = global::PhoneBeeping.Resource.Drawable.help_4;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime = global::PhoneBeeping.Resource.Drawable.hourly_chime;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime_help_1 = global::PhoneBeeping.Resource.Drawable.hourly_chime_help_1;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime_help_2 = global::PhoneBeeping.Resource.Drawable.hourly_chime_help_2;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime_help_3 = global::PhoneBeeping.Resource.Drawable.hourly_chime_help_3;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime_help_4 = global::PhoneBeeping.Resource.Drawable.hourly_chime_help_4;
			global::WearBeeping.Impl.Resource.Drawable.hourly_chime_help_5 = global::PhoneBeeping.Resource.Drawable.hourly_chime_help_5;
			global::WearBeeping.Impl.Resource.Drawable.interval_help_1 = global::PhoneBeeping.Resource.Drawable.interval_help_1;
			global::WearBeeping.Impl.Resource.Drawable.interval_help_2 = global::PhoneBeeping.Resource.Drawable.interval_help_2;
			global::WearBeeping.Impl.Resource.Drawable.interval_help_3 = global::PhoneBeeping.Resource.Drawable.interval_help_3;
			global::WearBeeping.Impl.Resource.Drawable.interval_help_4 = global::PhoneBeeping.Resource.Drawable.interval_help_4;
			global::WearBeeping.Impl.Resource.Drawable.interval_settings = global::PhoneBeeping.Resource.Drawable.interval_settings;
			global::WearBeeping.Impl.Resource.Drawable.main_menu_help_1 = global::PhoneBeeping.Resource.Drawable.main_menu_help_1;
			global::WearBeeping.Impl.Resource.Drawable.main_menu_help_2 = global::PhoneBeeping.Resource.Drawable.main_menu_help_2;
			global::WearBeeping.Impl.Resource.Drawable.main_menu_help_3 = global::PhoneBeeping.Resource.Drawable.main_menu_help_3;
			global::WearBeeping.Impl.Resource.Drawable.no_vibration = global::PhoneBeeping.Resource.Drawable.no_vibration;
			global::WearBeeping.Impl.Resource.Drawable.no_vibration_disabled = global::PhoneBeeping.Resource.Drawable.no_vibration_disabled;
			global::WearBeeping.Impl.Resource.Drawable.pro_version = global::PhoneBeeping.Resource.Drawable.pro_version;
			global::WearBeeping.Impl.Resource.Drawable.rate = global::PhoneBeeping.Resource.Drawable.rate;
			global::WearBeeping.Impl.Resource.Drawable.save = global::PhoneBeeping.Resource.Drawable.save;
			global::WearBeeping.Impl.Resource.Drawable.settings = global::PhoneBeeping.Resource.Drawable.settings;
			global::WearBeeping.Impl.Resource.Drawable.settings_disabled = global::PhoneBeeping.Resource.Drawable.settings_disabled;
			global::WearBeeping.Impl.Resource.Drawable.settings_menu_help_1 = global::PhoneBeeping.Resource.Drawable.settings_menu_help_1;
			global::WearBeeping.Impl.Resource.Drawable.settings_menu_help_2 = global::PhoneBeeping.Resource.Drawable.settings_menu_help_2;
			global::WearBeeping.Impl.Resource.Drawable.settings_menu_help_3 = global::PhoneBeeping.Resource.Drawable.settings_menu_help_3;
			global::WearBeeping.Impl.Resource.Drawable.settings_menu_help_4 = global::PhoneBeeping.Resource.Drawable.settings_menu_help_4;
			global::WearBeeping.Impl.Resource.Drawable.settings_menu_help_5 = global::PhoneBeeping.Resource.Drawable.settings_menu_help_5;
			global::WearBeeping.Impl.Resource.Drawable.sleep_time = global::PhoneBeeping.Resource.Drawable.sleep_time;
			global::WearBeeping.Impl.Resource.Drawable.sleep_time_disabled = global::PhoneBeeping.Resource.Drawable.sleep_time_disabled;
			global::WearBeeping.Impl.Resource.Drawable.vibration = global::PhoneBeeping.Resource.Drawable.vibration;
			global::WearBeeping.Impl.Resource.Drawable.vibration_disabled = global::PhoneBeeping.Resource.Drawable.vibration_disabled;
			global::WearBeeping.Impl.Resource.Drawable.vibration_settings = global::PhoneBeeping.Resource.Drawable.vibration_settings;
			global::WearBeeping.Impl.Resource.Drawable.vibration_training = global::PhoneBeeping.Resource.Drawable.vibration_training;
			global::WearBeeping.Impl.Resource.Drawable.volume = global::PhoneBeeping.Resource.Drawable.volume;
			global::WearBeeping.Impl.Resource.Drawable.volume_disabled = global::PhoneBeeping.Resource.Drawable.volume_disabled;
			global::WearBeeping.Impl.Resource.Drawable.volume_off = global::PhoneBeeping.Resource.Drawable.volume_off;
			global::WearBeeping.Impl.Resource.Drawable.wn_1 = global::PhoneBeeping.Resource.Drawable.wn_1;
			global::WearBeeping.Impl.Resource.Drawable.working_day_time_help_1 = global::PhoneBeeping.Resource.Drawable.working_day_time_help_1;
			global::WearBeeping.Impl.Resource.Drawable.working_day_time_help_2 = global::PhoneBeeping.Resource.Drawable.working_day_time_help_2;
			global::WearBeeping.Impl.Resource.Drawable.working_day_time_help_3 = global::PhoneBeeping.Resource.Drawable.working_day_time_help_3;
			global::WearBeeping.Impl.Resource.Id.CircleValueSelector = global::PhoneBeeping.Resource.Id.CircleValueSelector;
			global::WearBeeping.Impl.Resource.Id.DaysOfWeek = global::PhoneBeeping.Resource.Id.DaysOfWeek;
			global::WearBeeping.Impl.Resource.Id.EmojFlowerMenu = global::PhoneBeeping.Resource.Id.EmojFlowerMenu;
			global::WearBeeping.Impl.Resource.Id.FlowerMenu = global::PhoneBeeping.Resource.Id.FlowerMenu;
			global::WearBeeping.Impl.Resource.Id.Hour12 = global::PhoneBeeping.Resource.Id.Hour12;
			global::WearBeeping.Impl.Resource.Id.Hour24 = global::PhoneBeeping.Resource.Id.Hour24;
			global::WearBeeping.Impl.Resource.Id.ImageView = global::PhoneBeeping.Resource.Id.ImageView;
			global::WearBeeping.Impl.Resource.Id.IntervalHelpText = global::PhoneBeeping.Resource.Id.IntervalHelpText;
			global::WearBeeping.Impl.Resource.Id.OkButton = global::PhoneBeeping.Resource.Id.OkButton;
			global::WearBeeping.Impl.Resource.Id.RangePicker = global::PhoneBeeping.Resource.Id.RangePicker;
			global::WearBeeping.Impl.Resource.Id.SelectedValueLabel = global::PhoneBeeping.Resource.Id.SelectedValueLabel;
			global::WearBeeping.Impl.Resource.Id.SelectedValueText = global::PhoneBeeping.Resource.Id.SelectedValueText;
			global::WearBeeping.Impl.Resource.Id.SleepLabel = global::PhoneBeeping.Resource.Id.SleepLabel;
			global::WearBeeping.Impl.Resource.Id.SleepValue = global::PhoneBeeping.Resource.Id.SleepValue;
			global::WearBeeping.Impl.Resource.Id.VibrationLab = global::PhoneBeeping.Resource.Id.VibrationLab;
			global::WearBeeping.Impl.Resource.Id.WakeLabel = global::PhoneBeeping.Resource.Id.WakeLabel;
			global::WearBeeping.Impl.Resource.Id.WakeValue = global::PhoneBeeping.Resource.Id.WakeValue;
			global::WearBeeping.Impl.Resource.Id.btnOK = global::PhoneBeeping.Resource.Id.btnOK;
			global::WearBeeping.Impl.Resource.Id.imageView1 = global::PhoneBeeping.Resource.Id.imageView1;
			global::WearBeeping.Impl.Resource.Id.layout = global::PhoneBeeping.Resource.Id.layout;
			global::WearBeeping.Impl.Resource.Id.textView1 = global::PhoneBeeping.Resource.Id.textView1;
			global::WearBeeping.Impl.Resource.Layout.CustomChimeDialog = global::PhoneBeeping.Resource.Layout.CustomChimeDialog;
			global::WearBeeping.Impl.Resource.Layout.CustomIntervalSelector = global::PhoneBeeping.Resource.Layout.CustomIntervalSelector;
			global::WearBeeping.Impl.Resource.Layout.EmojFeedbackDialog = global::PhoneBeeping.Resource.Layout.EmojFeedbackDialog;
			global::WearBeeping.Impl.Resource.Layout.HelpDialog = global::PhoneBeeping.Resource.Layout.HelpDialog;
			global::WearBeeping.Impl.Resource.Layout.HourlyChimeSettingsDialog = global::PhoneBeeping.Resource.Layout.HourlyChimeSettingsDialog;
			global::WearBeeping.Impl.Resource.Layout.RangePickerDialog = global::PhoneBeeping.Resource.Layout.RangePickerDialog;
			global::WearBeeping.Impl.Resource.Layout.RoundMain = global::PhoneBeeping.Resource.Layout.RoundMain;
			global::WearBeeping.Impl.Resource.Layout.SelectSoundDialog = global::PhoneBeeping.Resource.Layout.SelectSoundDialog;
			global::WearBeeping.Impl.Resource.Layout.SettingsMenuDialog = global::PhoneBeeping.Resource.Layout.SettingsMenuDialog;
			global::WearBeeping.Impl.Resource.Layout.UninstallFreeVersionDialog = global::PhoneBeeping.Resource.Layout.UninstallFreeVersionDialog;
			global::WearBeeping.Impl.Resource.Layout.VibrationLabDialog = global::PhoneBeeping.Resource.Layout.VibrationLabDialog;
			global::WearBeeping.Impl.Resource.Layout.WhatsNewDialog = global::PhoneBeeping.Resource.Layout.WhatsNewDialog;
			global::WearBeeping.Impl.Resource.Layout.WorkingDateAndTimeSelector = global::PhoneBeeping.Resource.Layout.WorkingDateAndTimeSelector;
			global::WearBeeping.Impl.Resource.Raw._1 = global::PhoneBeeping.Resource.Raw._1;
			global::WearBeeping.Impl.Resource.Raw._10 = global::PhoneBeeping.Resource.Raw._10;
			global::WearBeeping.Impl.Resource.Raw._11 = global::PhoneBeeping.Resource.Raw._11;
			global::WearBeeping.Impl.Resource.Raw._12 = global::PhoneBeeping.Resource.Raw._12;
			global::WearBeeping.Impl.Resource.Raw._13 = global::PhoneBeeping.Resource.Raw._13;
			global::WearBeeping.Impl.Resource.Raw._14 = global::PhoneBeeping.Resource.Raw._14;
			global::WearBeeping.Impl.Resource.Raw._15 = global::PhoneBeeping.Resource.Raw._15;
			global::WearBeeping.Impl.Resource.Raw._16 = global::PhoneBeeping.Resource.Raw._16;
			global::WearBeeping.Impl.Resource.Raw._17 = global::PhoneBeeping.Resource.Raw._17;
			global::WearBeeping.Impl.Resource.Raw._18 = global::PhoneBeeping.Resource.Raw._18;
			global::WearBeeping.Impl.Resource.Raw._19 = global::PhoneBeeping.Resource.Raw._19;
			global::WearBeeping.Impl.Resource.Raw._2 = global::PhoneBeeping.Resource.Raw._2;
			global::WearBeeping.Impl.Resource.Raw._20 = global::PhoneBeeping.Resource.Raw._20;
			global::WearBeeping.Impl.Resource.Raw._3 = global::PhoneBeeping.Resource.Raw._3;
			global::WearBeeping.Impl.Resource.Raw._4 = global::PhoneBeeping.Resource.Raw._4;
			global::WearBeeping.Impl.Resource.Raw._5 = global::PhoneBeeping.Resource.Raw._5;
			global::WearBeeping.Impl.Resource.Raw._6 = global::PhoneBeeping.Resource.Raw._6;
			global::WearBeeping.Impl.Resource.Raw._7 = global::PhoneBeeping.Resource.Raw._7;
			global::WearBeeping.Impl.Resource.Raw._8 = global::PhoneBeeping.Resource.Raw._8;
			global::WearBeeping.Impl.Resource.Raw._9 = global::PhoneBeeping.Resource.Raw._9;
			global::WearBeeping.Impl.Resource.Raw.notification = global::PhoneBeeping.Resource.Raw.notification;
			global::WearBeeping.Impl.Resource.Raw.notification2 = global::PhoneBeeping.Resource.Raw.notification2;
			global::WearBeeping.Impl.Resource.Raw.ThreeBeeps = global::PhoneBeeping.Resource.Raw.ThreeBeeps;
			global::WearBeeping.Impl.Resource.String.all_days_selected_secondary_label = global::PhoneBeeping.Resource.String.all_days_selected_secondary_label;
			global::WearBeeping.Impl.Resource.String.analytics_key = global::PhoneBeeping.Resource.String.analytics_key;
			global::WearBeeping.Impl.Resource.String.app_name = global::PhoneBeeping.Resource.String.app_name;
			global::WearBeeping.Impl.Resource.String.audio_library_label = global::PhoneBeeping.Resource.String.audio_library_label;
			global::WearBeeping.Impl.Resource.String.buy_message = global::PhoneBeeping.Resource.String.buy_message;
			global::WearBeeping.Impl.Resource.String.buy_pro_version_message = global::PhoneBeeping.Resource.String.buy_pro_version_message;
			global::WearBeeping.Impl.Resource.String.custom_interval_is_off_message = global::PhoneBeeping.Resource.String.custom_interval_is_off_message;
			global::WearBeeping.Impl.Resource.String.custom_interval_is_on_message = global::PhoneBeeping.Resource.String.custom_interval_is_on_message;
			global::WearBeeping.Impl.Resource.String.custom_interval_on_off_label = global::PhoneBeeping.Resource.String.custom_interval_on_off_label;
			global::WearBeeping.Impl.Resource.String.custom_interval_selection_dialog_label = global::PhoneBeeping.Resource.String.custom_interval_selection_dialog_label;
			global::WearBeeping.Impl.Resource.String.custom_interval_settings_label = global::PhoneBeeping.Resource.String.custom_interval_settings_label;
			global::WearBeeping.Impl.Resource.String.custom_interval_sound_label = global::PhoneBeeping.Resource.String.custom_interval_sound_label;
			global::WearBeeping.Impl.Resource.String.custom_interval_vibration_label = global::PhoneBeeping.Resource.String.custom_interval_vibration_label;
			global::WearBeeping.Impl.Resource.String.disable_day_pro_feature_message = global::PhoneBeeping.Resource.String.disable_day_pro_feature_message;
			global::WearBeeping.Impl.Resource.String.do_not_disturb_mode_settings_label = global::PhoneBeeping.Resource.String.do_not_disturb_mode_settings_label;
			global::WearBeeping.Impl.Resource.String.emoj_dislike = global::PhoneBeeping.Resource.String.emoj_dislike;
			global::WearBeeping.Impl.Resource.String.emoj_feedback_notitication_text = global::PhoneBeeping.Resource.String.emoj_feedback_notitication_text;
			global::WearBeeping.Impl.Resource.String.emoj_like = global::PhoneBeeping.Resource.String.emoj_like;
			global::WearBeeping.Impl.Resource.String.emoj_neutral = global::PhoneBeeping.Resource.String.emoj_neutral;
			global::WearBeeping.Impl.Resource.String.emoj_thankyou_message = global::PhoneBeeping.Resource.String.emoj_thankyou_message;
			global::WearBeeping.Impl.Resource.String.enabled_time_changed_notification_text = global::PhoneBeeping.Resource.String.enabled_time_changed_notification_text;
			global::WearBeeping.Impl.Resource.String.enabled_time_label = global::PhoneBeeping.Resource.String.enabled_time_label;
			global::WearBeeping.Impl.Resource.String.help_label = global::PhoneBeeping.Resource.String.help_label;
			global::WearBeeping.Impl.Resource.String.hourly_chime_settings_label = global::PhoneBeeping.Resource.String.hourly_chime_settings_label;
			global::WearBeeping.Impl.Resource.String.hourly_sound_on_off_label = global::PhoneBeeping.Resource.String.hourly_sound_on_off_label;
			global::WearBeeping.Impl.Resource.String.hourly_vibration_label = global::PhoneBeeping.Resource.String.hourly_vibration_label;
			global::WearBeeping.Impl.Resource.String.interval_help_text = global::PhoneBeeping.Resource.String.interval_help_text;
			global::WearBeeping.Impl.Resource.String.library_name = global::PhoneBeeping.Resource.String.library_name;
			global::WearBeeping.Impl.Resource.String.menu_service_started = global::PhoneBeeping.Resource.String.menu_service_started;
			global::WearBeeping.Impl.Resource.String.no_help_available_message = global::PhoneBeeping.Resource.String.no_help_available_message;
			global::WearBeeping.Impl.Resource.String.paid_feature_message = global::PhoneBeeping.Resource.String.paid_feature_message;
			global::WearBeeping.Impl.Resource.String.pro_version_label = global::PhoneBeeping.Resource.String.pro_version_label;
			global::WearBeeping.Impl.Resource.String.rate_app_label = global::PhoneBeeping.Resource.String.rate_app_label;
			global::WearBeeping.Impl.Resource.String.reboot_reschedule_in_pro_version = global::PhoneBeeping.Resource.String.reboot_reschedule_in_pro_version;
			global::WearBeeping.Impl.Resource.String.service_stopped = global::PhoneBeeping.Resource.String.service_stopped;
			global::WearBeeping.Impl.Resource.String.settings_label = global::PhoneBeeping.Resource.String.settings_label;
			global::WearBeeping.Impl.Resource.String.sleep_label = global::PhoneBeeping.Resource.String.sleep_label;
			global::WearBeeping.Impl.Resource.String.sound_disable_validation_message = global::PhoneBeeping.Resource.String.sound_disable_validation_message;
			global::WearBeeping.Impl.Resource.String.sound_label = global::PhoneBeeping.Resource.String.sound_label;
			global::WearBeeping.Impl.Resource.String.sound_turned_off = global::PhoneBeeping.Resource.String.sound_turned_off;
			global::WearBeeping.Impl.Resource.String.sound_turned_on = global::PhoneBeeping.Resource.String.sound_turned_on;
			global::WearBeeping.Impl.Resource.String.to_be_implemented = global::PhoneBeeping.Resource.String.to_be_implemented;
			global::WearBeeping.Impl.Resource.String.uninstall_free_version_message = global::PhoneBeeping.Resource.String.uninstall_free_version_message;
			global::WearBeeping.Impl.Resource.String.uninstall_free_version_ok_button = global::PhoneBeeping.Resource.String.uninstall_free_version_ok_button;
			global::WearBeeping.Impl.Resource.String.uninstall_free_version_title = global::PhoneBeeping.Resource.String.uninstall_free_version_title;
			global::WearBeeping.Impl.Resource.String.vibration_disable_validation_message = global::PhoneBeeping.Resource.String.vibration_disable_validation_message;
			global::WearBeeping.Impl.Resource.String.vibration_mode_label = global::PhoneBeeping.Resource.String.vibration_mode_label;
			global::WearBeeping.Impl.Resource.String.vibration_training = global::PhoneBeeping.Resource.String.vibration_training;
			global::WearBeeping.Impl.Resource.String.vibration_turned_off = global::PhoneBeeping.Resource.String.vibration_turned_off;
			global::WearBeeping.Impl.Resource.String.vibration_turned_on = global::PhoneBeeping.Resource.String.vibration_turned_on;
			global::WearBeeping.Impl.Resource.String.volume_is_too_low_message = global::PhoneBeeping.Resource.String.volume_is_too_low_message;
			global::WearBeeping.Impl.Resource.String.volume_label = global::PhoneBeeping.Resource.String.volume_label;
			global::WearBeeping.Impl.Resource.String.wake_label = global::PhoneBeeping.Resource.String.wake_label;
			global::WearBeeping.Impl.Resource.String.wakeup_time_changed = global::PhoneBeeping.Resource.String.wakeup_time_changed;
			global::WearBeeping.Impl.Resource.Style.SwipeDismiss = global::PhoneBeeping.Resource.Style.SwipeDismiss;
			global::WearBeeping.Impl.Resource.Styleable.TimePicker = global::PhoneBeeping.Resource.Styleable.TimePicker;
			global::WearBeeping.Impl.Resource.Styleable.TimePicker_hourFormat = global::PhoneBeeping.Resource.Styleable.TimePicker_hourFormat;
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
			
			// aapt resource value: 2130771968
			public const int hourFormat = 2130771968;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 2130837504
			public const int alarm_off = 2130837504;
			
			// aapt resource value: 2130837505
			public const int alarm_off_disabled = 2130837505;
			
			// aapt resource value: 2130837506
			public const int alarm_on = 2130837506;
			
			// aapt resource value: 2130837507
			public const int alarm_on_disabled = 2130837507;
			
			// aapt resource value: 2130837508
			public const int audio_lib = 2130837508;
			
			// aapt resource value: 2130837509
			public const int bell = 2130837509;
			
			// aapt resource value: 2130837510
			public const int custom_interval_off = 2130837510;
			
			// aapt resource value: 2130837511
			public const int custom_interval_on = 2130837511;
			
			// aapt resource value: 2130837512
			public const int date_n_time = 2130837512;
			
			// aapt resource value: 2130837513
			public const int dnd_mode = 2130837513;
			
			// aapt resource value: 2130837514
			public const int done = 2130837514;
			
			// aapt resource value: 2130837515
			public const int emoj_dislike = 2130837515;
			
			// aapt resource value: 2130837516
			public const int emoj_like = 2130837516;
			
			// aapt resource value: 2130837517
			public const int emoj_ok = 2130837517;
			
			// aapt resource value: 2130837518
			public const int exit = 2130837518;
			
			// aapt resource value: 2130837519
			public const int half_hour = 2130837519;
			
			// aapt resource value: 2130837520
			public const int half_hour_disabled = 2130837520;
			
			// aapt resource value: 2130837521
			public const int half_hour_off = 2130837521;
			
			// aapt resource value: 2130837522
			public const int half_hour_off_disabled = 2130837522;
			
			// aapt resource value: 2130837523
			public const int help = 2130837523;
			
			// aapt resource value: 2130837524
			public const int help_1 = 2130837524;
			
			// aapt resource value: 2130837525
			public const int help_2 = 2130837525;
			
			// aapt resource value: 2130837526
			public const int help_3 = 2130837526;
			
			// aapt resource value: 2130837527
			public const int help_4 = 2130837527;
			
			// aapt resource value: 2130837528
			public const int hourly_chime = 2130837528;
			
			// aapt resource value: 2130837529
			public const int hourly_chime_help_1 = 2130837529;
			
			// aapt resource value: 2130837530
			public const int hourly_chime_help_2 = 2130837530;
			
			// aapt resource value: 2130837531
			public const int hourly_chime_help_3 = 2130837531;
			
			// aapt resource value: 2130837532
			public const int hourly_chime_help_4 = 2130837532;
			
			// aapt resource value: 2130837533
			public const int hourly_chime_help_5 = 2130837533;
			
			// aapt resource value: 2130837534
			public const int Icon = 2130837534;
			
			// aapt resource value: 2130837535
			public const int interval_help_1 = 2130837535;
			
			// aapt resource value: 2130837536
			public const int interval_help_2 = 2130837536;
			
			// aapt resource value: 2130837537
			public const int interval_help_3 = 2130837537;
			
			// aapt resource value: 2130837538
			public const int interval_help_4 = 2130837538;
			
			// aapt resource value: 2130837539
			public const int interval_settings = 2130837539;
			
			// aapt resource value: 2130837540
			public const int main_menu_help_1 = 2130837540;
			
			// aapt resource value: 2130837541
			public const int main_menu_help_2 = 2130837541;
			
			// aapt resource value: 2130837542
			public const int main_menu_help_3 = 2130837542;
			
			// aapt resource value: 2130837543
			public const int no_vibration = 2130837543;
			
			// aapt resource value: 2130837544
			public const int no_vibration_disabled = 2130837544;
			
			// aapt resource value: 2130837545
			public const int pro_version = 2130837545;
			
			// aapt resource value: 2130837546
			public const int rate = 2130837546;
			
			// aapt resource value: 2130837547
			public const int save = 2130837547;
			
			// aapt resource value: 2130837548
			public const int settings = 2130837548;
			
			// aapt resource value: 2130837549
			public const int settings_disabled = 2130837549;
			
			// aapt resource value: 2130837550
			public const int settings_menu_help_1 = 2130837550;
			
			// aapt resource value: 2130837551
			public const int settings_menu_help_2 = 2130837551;
			
			// aapt resource value: 2130837552
			public const int settings_menu_help_3 = 2130837552;
			
			// aapt resource value: 2130837553
			public const int settings_menu_help_4 = 2130837553;
			
			// aapt resource value: 2130837554
			public const int settings_menu_help_5 = 2130837554;
			
			// aapt resource value: 2130837555
			public const int sleep_time = 2130837555;
			
			// aapt resource value: 2130837556
			public const int sleep_time_disabled = 2130837556;
			
			// aapt resource value: 2130837557
			public const int vibration = 2130837557;
			
			// aapt resource value: 2130837558
			public const int vibration_disabled = 2130837558;
			
			// aapt resource value: 2130837559
			public const int vibration_settings = 2130837559;
			
			// aapt resource value: 2130837560
			public const int vibration_training = 2130837560;
			
			// aapt resource value: 2130837561
			public const int volume = 2130837561;
			
			// aapt resource value: 2130837562
			public const int volume_disabled = 2130837562;
			
			// aapt resource value: 2130837563
			public const int volume_off = 2130837563;
			
			// aapt resource value: 2130837564
			public const int wn_1 = 2130837564;
			
			// aapt resource value: 2130837565
			public const int working_day_time_help_1 = 2130837565;
			
			// aapt resource value: 2130837566
			public const int working_day_time_help_2 = 2130837566;
			
			// aapt resource value: 2130837567
			public const int working_day_time_help_3 = 2130837567;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 2131165188
			public const int CircleValueSelector = 2131165188;
			
			// aapt resource value: 2131165205
			public const int DaysOfWeek = 2131165205;
			
			// aapt resource value: 2131165193
			public const int EmojFlowerMenu = 2131165193;
			
			// aapt resource value: 2131165186
			public const int FlowerMenu = 2131165186;
			
			// aapt resource value: 2131165184
			public const int Hour12 = 2131165184;
			
			// aapt resource value: 2131165185
			public const int Hour24 = 2131165185;
			
			// aapt resource value: 2131165194
			public const int ImageView = 2131165194;
			
			// aapt resource value: 2131165192
			public const int IntervalHelpText = 2131165192;
			
			// aapt resource value: 2131165189
			public const int OkButton = 2131165189;
			
			// aapt resource value: 2131165196
			public const int RangePicker = 2131165196;
			
			// aapt resource value: 2131165190
			public const int SelectedValueLabel = 2131165190;
			
			// aapt resource value: 2131165191
			public const int SelectedValueText = 2131165191;
			
			// aapt resource value: 2131165203
			public const int SleepLabel = 2131165203;
			
			// aapt resource value: 2131165204
			public const int SleepValue = 2131165204;
			
			// aapt resource value: 2131165200
			public const int VibrationLab = 2131165200;
			
			// aapt resource value: 2131165201
			public const int WakeLabel = 2131165201;
			
			// aapt resource value: 2131165202
			public const int WakeValue = 2131165202;
			
			// aapt resource value: 2131165199
			public const int btnOK = 2131165199;
			
			// aapt resource value: 2131165197
			public const int imageView1 = 2131165197;
			
			// aapt resource value: 2131165187
			public const int layout = 2131165187;
			
			// aapt resource value: 2131165198
			public const int textView1 = 2131165198;
			
			// aapt resource value: 2131165195
			public const int webView1 = 2131165195;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 2130903040
			public const int CustomChimeDialog = 2130903040;
			
			// aapt resource value: 2130903041
			public const int CustomIntervalSelector = 2130903041;
			
			// aapt resource value: 2130903042
			public const int EmojFeedbackDialog = 2130903042;
			
			// aapt resource value: 2130903043
			public const int HelpDialog = 2130903043;
			
			// aapt resource value: 2130903044
			public const int HourlyChimeSettingsDialog = 2130903044;
			
			// aapt resource value: 2130903045
			public const int Main = 2130903045;

			// aapt resource value: 2130903046
			public const int RangePickerDialog = 2130903046;
			
			// aapt resource value: 2130903047
			public const int RoundMain = 2130903047;
			
			// aapt resource value: 2130903048
			public const int SelectSoundDialog = 2130903048;
			
			// aapt resource value: 2130903049
			public const int SettingsMenuDialog = 2130903049;
			
			// aapt resource value: 2130903050
			public const int UninstallFreeVersionDialog = 2130903050;
			
			// aapt resource value: 2130903051
			public const int VibrationLabDialog = 2130903051;
			
			// aapt resource value: 2130903052
			public const int WhatsNewDialog = 2130903052;
			
			// aapt resource value: 2130903053
			public const int WorkingDateAndTimeSelector = 2130903053;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 2130968576
			public const int _1 = 2130968576;
			
			// aapt resource value: 2130968577
			public const int _10 = 2130968577;
			
			// aapt resource value: 2130968578
			public const int _11 = 2130968578;
			
			// aapt resource value: 2130968579
			public const int _12 = 2130968579;
			
			// aapt resource value: 2130968580
			public const int _13 = 2130968580;
			
			// aapt resource value: 2130968581
			public const int _14 = 2130968581;
			
			// aapt resource value: 2130968582
			public const int _15 = 2130968582;
			
			// aapt resource value: 2130968583
			public const int _16 = 2130968583;
			
			// aapt resource value: 2130968584
			public const int _17 = 2130968584;
			
			// aapt resource value: 2130968585
			public const int _18 = 2130968585;
			
			// aapt resource value: 2130968586
			public const int _19 = 2130968586;
			
			// aapt resource value: 2130968587
			public const int _2 = 2130968587;
			
			// aapt resource value: 2130968588
			public const int _20 = 2130968588;
			
			// aapt resource value: 2130968589
			public const int _3 = 2130968589;
			
			// aapt resource value: 2130968590
			public const int _4 = 2130968590;
			
			// aapt resource value: 2130968591
			public const int _5 = 2130968591;
			
			// aapt resource value: 2130968592
			public const int _6 = 2130968592;
			
			// aapt resource value: 2130968593
			public const int _7 = 2130968593;
			
			// aapt resource value: 2130968594
			public const int _8 = 2130968594;
			
			// aapt resource value: 2130968595
			public const int _9 = 2130968595;
			
			// aapt resource value: 2130968596
			public const int notification = 2130968596;
			
			// aapt resource value: 2130968597
			public const int notification2 = 2130968597;
			
			// aapt resource value: 2130968598
			public const int ThreeBeeps = 2130968598;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 2131034167
			public const int ApplicationName = 2131034167;
			
			// aapt resource value: 2131034120
			public const int all_days_selected_secondary_label = 2131034120;
			
			// aapt resource value: 2131034163
			public const int analytics_key = 2131034163;
			
			// aapt resource value: 2131034113
			public const int app_name = 2131034113;
			
			// aapt resource value: 2131034135
			public const int audio_library_label = 2131034135;
			
			// aapt resource value: 2131034139
			public const int buy_message = 2131034139;
			
			// aapt resource value: 2131034128
			public const int buy_pro_version_message = 2131034128;
			
			// aapt resource value: 2131034123
			public const int custom_interval_is_off_message = 2131034123;
			
			// aapt resource value: 2131034122
			public const int custom_interval_is_on_message = 2131034122;
			
			// aapt resource value: 2131034121
			public const int custom_interval_on_off_label = 2131034121;
			
			// aapt resource value: 2131034126
			public const int custom_interval_selection_dialog_label = 2131034126;
			
			// aapt resource value: 2131034118
			public const int custom_interval_settings_label = 2131034118;
			
			// aapt resource value: 2131034125
			public const int custom_interval_sound_label = 2131034125;
			
			// aapt resource value: 2131034124
			public const int custom_interval_vibration_label = 2131034124;
			
			// aapt resource value: 2131034119
			public const int disable_day_pro_feature_message = 2131034119;
			
			// aapt resource value: 2131034117
			public const int do_not_disturb_mode_settings_label = 2131034117;
			
			// aapt resource value: 2131034159
			public const int emoj_dislike = 2131034159;
			
			// aapt resource value: 2131034162
			public const int emoj_feedback_notitication_text = 2131034162;
			
			// aapt resource value: 2131034158
			public const int emoj_like = 2131034158;
			
			// aapt resource value: 2131034160
			public const int emoj_neutral = 2131034160;
			
			// aapt resource value: 2131034161
			public const int emoj_thankyou_message = 2131034161;
			
			// aapt resource value: 2131034115
			public const int enabled_time_changed_notification_text = 2131034115;
			
			// aapt resource value: 2131034114
			public const int enabled_time_label = 2131034114;
			
			// aapt resource value: 2131034137
			public const int help_label = 2131034137;
			
			// aapt resource value: 2131034116
			public const int hourly_chime_settings_label = 2131034116;
			
			// aapt resource value: 2131034129
			public const int hourly_sound_on_off_label = 2131034129;
			
			// aapt resource value: 2131034130
			public const int hourly_vibration_label = 2131034130;
			
			// aapt resource value: 2131034143
			public const int interval_help_text = 2131034143;
			
			// aapt resource value: 2131034112
			public const int library_name = 2131034112;
			
			// aapt resource value: 2131034141
			public const int menu_service_started = 2131034141;
			
			// aapt resource value: 2131034144
			public const int no_help_available_message = 2131034144;
			
			// aapt resource value: 2131034148
			public const int paid_feature_message = 2131034148;
			
			// aapt resource value: 2131034150
			public const int pro_version_label = 2131034150;
			
			// aapt resource value: 2131034157
			public const int rate_app_label = 2131034157;
			
			// aapt resource value: 2131034140
			public const int reboot_reschedule_in_pro_version = 2131034140;
			
			// aapt resource value: 2131034138
			public const int service_stopped = 2131034138;
			
			// aapt resource value: 2131034136
			public const int settings_label = 2131034136;
			
			// aapt resource value: 2131034164
			public const int sleep_label = 2131034164;
			
			// aapt resource value: 2131034131
			public const int sound_disable_validation_message = 2131034131;
			
			// aapt resource value: 2131034151
			public const int sound_label = 2131034151;
			
			// aapt resource value: 2131034134
			public const int sound_turned_off = 2131034134;
			
			// aapt resource value: 2131034133
			public const int sound_turned_on = 2131034133;
			
			// aapt resource value: 2131034166
			public const int Message = 2131034166;
			
			// aapt resource value: 2131034149
			public const int to_be_implemented = 2131034149;
			
			// aapt resource value: 2131034155
			public const int uninstall_free_version_message = 2131034155;
			
			// aapt resource value: 2131034156
			public const int uninstall_free_version_ok_button = 2131034156;
			
			// aapt resource value: 2131034154
			public const int uninstall_free_version_title = 2131034154;
			
			// aapt resource value: 2131034132
			public const int vibration_disable_validation_message = 2131034132;
			
			// aapt resource value: 2131034127
			public const int vibration_mode_label = 2131034127;
			
			// aapt resource value: 2131034142
			public const int vibration_training = 2131034142;
			
			// aapt resource value: 2131034146
			public const int vibration_turned_off = 2131034146;
			
			// aapt resource value: 2131034145
			public const int vibration_turned_on = 2131034145;
			
			// aapt resource value: 2131034153
			public const int volume_is_too_low_message = 2131034153;
			
			// aapt resource value: 2131034152
			public const int volume_label = 2131034152;
			
			// aapt resource value: 2131034165
			public const int wake_label = 2131034165;
			
			// aapt resource value: 2131034147
			public const int wakeup_time_changed = 2131034147;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 2131099648
			public const int SwipeDismiss = 2131099648;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: new int[] { 2130771968 };
			public static int[] TimePicker = new int[] {
					2130771968};
			
			// aapt resource value: 0
			public const int TimePicker_hourFormat = 0;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
