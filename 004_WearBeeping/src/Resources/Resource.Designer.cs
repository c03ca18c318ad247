namespace WearBeeping.Impl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource
    {
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public Resource()
        {
        }
        
        /// <summary>
        /// Wrapper class for all declared custom attributes (from res/values/attrs.xml).
        /// This class is created by the Mono for Android during the build process - manual changes
        /// will be overwrited.
        /// </summary>
        public class Attribute
        {
            
            // aapt resource value: 0x7f010000
            public static int hourFormat = 2130771968;
            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute()
            {
            }
        }
        
        /// <summary>
        ///  Wrapper class for all drawable resources that are present in res/raw/..../*.png.<br>
        /// This class is created by the Mono for Android during the build process - manual changes
        /// will be overwrited.
        /// </summary>
        public class Drawable
        {
            
            // aapt resource value: 0x7f020000
            public static int alarm_off = 2130837504;
            
            // aapt resource value: 0x7f020001
            public static int alarm_off_disabled = 2130837505;
            
            // aapt resource value: 0x7f020002
            public static int alarm_on = 2130837506;
            
            // aapt resource value: 0x7f020003
            public static int alarm_on_disabled = 2130837507;
            
            // aapt resource value: 0x7f020004
            public static int audio_lib = 2130837508;
            
            // aapt resource value: 0x7f020005
            public static int bell = 2130837509;
            
            // aapt resource value: 0x7f020006
            public static int custom_interval_off = 2130837510;
            
            // aapt resource value: 0x7f020007
            public static int custom_interval_on = 2130837511;
            
            // aapt resource value: 0x7f020008
            public static int date_n_time = 2130837512;
            
            // aapt resource value: 0x7f020009
            public static int dnd_mode = 2130837513;
            
            // aapt resource value: 0x7f02000a
            public static int done = 2130837514;
            
            // aapt resource value: 0x7f02000b
            public static int emoj_dislike = 2130837515;
            
            // aapt resource value: 0x7f02000c
            public static int emoj_like = 2130837516;
            
            // aapt resource value: 0x7f02000d
            public static int emoj_ok = 2130837517;
            
            // aapt resource value: 0x7f02000e
            public static int exit = 2130837518;
            
            // aapt resource value: 0x7f02000f
            public static int half_hour = 2130837519;
            
            // aapt resource value: 0x7f020010
            public static int half_hour_disabled = 2130837520;
            
            // aapt resource value: 0x7f020011
            public static int half_hour_off = 2130837521;
            
            // aapt resource value: 0x7f020012
            public static int half_hour_off_disabled = 2130837522;
            
            // aapt resource value: 0x7f020013
            public static int help = 2130837523;
            
            // aapt resource value: 0x7f020014
            public static int help_1 = 2130837524;
            
            // aapt resource value: 0x7f020015
            public static int help_2 = 2130837525;
            
            // aapt resource value: 0x7f020016
            public static int help_3 = 2130837526;
            
            // aapt resource value: 0x7f020017
            public static int help_4 = 2130837527;
            
            // aapt resource value: 0x7f020018
            public static int hourly_chime = 2130837528;
            
            // aapt resource value: 0x7f020019
            public static int hourly_chime_help_1 = 2130837529;
            
            // aapt resource value: 0x7f02001a
            public static int hourly_chime_help_2 = 2130837530;
            
            // aapt resource value: 0x7f02001b
            public static int hourly_chime_help_3 = 2130837531;
            
            // aapt resource value: 0x7f02001c
            public static int hourly_chime_help_4 = 2130837532;
            
            // aapt resource value: 0x7f02001d
            public static int hourly_chime_help_5 = 2130837533;
            
            // aapt resource value: 0x7f02001e
            public static int interval_help_1 = 2130837534;
            
            // aapt resource value: 0x7f02001f
            public static int interval_help_2 = 2130837535;
            
            // aapt resource value: 0x7f020020
            public static int interval_help_3 = 2130837536;
            
            // aapt resource value: 0x7f020021
            public static int interval_help_4 = 2130837537;
            
            // aapt resource value: 0x7f020022
            public static int interval_settings = 2130837538;
            
            // aapt resource value: 0x7f020023
            public static int main_menu_help_1 = 2130837539;
            
            // aapt resource value: 0x7f020024
            public static int main_menu_help_2 = 2130837540;
            
            // aapt resource value: 0x7f020025
            public static int main_menu_help_3 = 2130837541;
            
            // aapt resource value: 0x7f020026
            public static int no_vibration = 2130837542;
            
            // aapt resource value: 0x7f020027
            public static int no_vibration_disabled = 2130837543;
            
            // aapt resource value: 0x7f020028
            public static int pro_version = 2130837544;
            
            // aapt resource value: 0x7f020029
            public static int rate = 2130837545;
            
            // aapt resource value: 0x7f02002a
            public static int save = 2130837546;
            
            // aapt resource value: 0x7f02002b
            public static int settings = 2130837547;
            
            // aapt resource value: 0x7f02002c
            public static int settings_disabled = 2130837548;
            
            // aapt resource value: 0x7f02002d
            public static int settings_menu_help_1 = 2130837549;

            // aapt resource value: 0x7f02002e
            public static int settings_menu_help_2 = 2130837550;

            // aapt resource value: 0x7f02002f
            public static int settings_menu_help_3 = 2130837551;
            
            // aapt resource value: 0x7f020030
            public static int settings_menu_help_4 = 2130837552;
            
            // aapt resource value: 0x7f020031
            public static int settings_menu_help_5 = 2130837553;
            
            // aapt resource value: 0x7f020032
            public static int sleep_time = 2130837554;
            
            // aapt resource value: 0x7f020033
            public static int sleep_time_disabled = 2130837555;
            
            // aapt resource value: 0x7f020034
            public static int vibration = 2130837556;
            
            // aapt resource value: 0x7f020035
            public static int vibration_disabled = 2130837557;
            
            // aapt resource value: 0x7f020036
            public static int vibration_settings = 2130837558;
            
            // aapt resource value: 0x7f020037
            public static int vibration_training = 2130837559;
            
            // aapt resource value: 0x7f020038
            public static int volume = 2130837560;
            
            // aapt resource value: 0x7f020039
            public static int volume_disabled = 2130837561;
            
            // aapt resource value: 0x7f02003a
            public static int volume_off = 2130837562;
            
            // aapt resource value: 0x7f02003b
            public static int wn_1 = 2130837563;
            
            // aapt resource value: 0x7f02003c
            public static int working_day_time_help_1 = 2130837564;
            
            // aapt resource value: 0x7f02003d
            public static int working_day_time_help_2 = 2130837565;
            
            // aapt resource value: 0x7f02003e
            public static int working_day_time_help_3 = 2130837566;
            
            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable()
            {
            }
        }
        
        public class Id
        {
            
            // aapt resource value: 0x7f070004
            public static int CircleValueSelector = 2131165188;
            
            // aapt resource value: 0x7f070014
            public static int DaysOfWeek = 2131165204;
            
            // aapt resource value: 0x7f070009
            public static int EmojFlowerMenu = 2131165193;
            
            // aapt resource value: 0x7f070002
            public static int FlowerMenu = 2131165186;
            
            // aapt resource value: 0x7f070000
            public static int Hour12 = 2131165184;
            
            // aapt resource value: 0x7f070001
            public static int Hour24 = 2131165185;
            
            // aapt resource value: 0x7f07000a
            public static int ImageView = 2131165194;
            
            // aapt resource value: 0x7f070008
            public static int IntervalHelpText = 2131165192;
            
            // aapt resource value: 0x7f070005
            public static int OkButton = 2131165189;
            
            // aapt resource value: 0x7f07000b
            public static int RangePicker = 2131165195;
            
            // aapt resource value: 0x7f070006
            public static int SelectedValueLabel = 2131165190;
            
            // aapt resource value: 0x7f070007
            public static int SelectedValueText = 2131165191;
            
            // aapt resource value: 0x7f070012
            public static int SleepLabel = 2131165202;
            
            // aapt resource value: 0x7f070013
            public static int SleepValue = 2131165203;
            
            // aapt resource value: 0x7f07000f
            public static int VibrationLab = 2131165199;
            
            // aapt resource value: 0x7f070010
            public static int WakeLabel = 2131165200;
            
            // aapt resource value: 0x7f070011
            public static int WakeValue = 2131165201;
            
            // aapt resource value: 0x7f07000e
            public static int btnOK = 2131165198;
            
            // aapt resource value: 0x7f07000c
            public static int imageView1 = 2131165196;
            
            // aapt resource value: 0x7f070003
            public static int layout = 2131165187;
            
            // aapt resource value: 0x7f07000d
            public static int textView1 = 2131165197;
            
            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id()
            {
            }
        }
        
        public class Layout
        {
            
            // aapt resource value: 0x7f030000
            public static int CustomChimeDialog = 2130903040;
            
            // aapt resource value: 0x7f030001
            public static int CustomIntervalSelector = 2130903041;
            
            // aapt resource value: 0x7f030002
            public static int EmojFeedbackDialog = 2130903042;
            
            // aapt resource value: 0x7f030003
            public static int HelpDialog = 2130903043;
            
            // aapt resource value: 0x7f030004
            public static int HourlyChimeSettingsDialog = 2130903044;
            
            // aapt resource value: 0x7f030005
            public static int RangePickerDialog = 2130903045;
            
            // aapt resource value: 0x7f030006
            public static int RoundMain = 2130903046;
            
            // aapt resource value: 0x7f030007
            public static int SelectSoundDialog = 2130903047;
            
            // aapt resource value: 0x7f030008
            public static int SettingsMenuDialog = 2130903048;
            
            // aapt resource value: 0x7f030009
            public static int UninstallFreeVersionDialog = 2130903049;
            
            // aapt resource value: 0x7f03000a
            public static int VibrationLabDialog = 2130903050;
            
            // aapt resource value: 0x7f03000b
            public static int WhatsNewDialog = 2130903051;
            
            // aapt resource value: 0x7f03000c
            public static int WorkingDateAndTimeSelector = 2130903052;
            
            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout()
            {
            }
        }
        
        public class Raw
        {
            
            // aapt resource value: 0x7f040000
            public static int _1 = 2130968576;
            
            // aapt resource value: 0x7f040001
            public static int _10 = 2130968577;
            
            // aapt resource value: 0x7f040002
            public static int _11 = 2130968578;
            
            // aapt resource value: 0x7f040003
            public static int _12 = 2130968579;
            
            // aapt resource value: 0x7f040004
            public static int _13 = 2130968580;
            
            // aapt resource value: 0x7f040005
            public static int _14 = 2130968581;
            
            // aapt resource value: 0x7f040006
            public static int _15 = 2130968582;
            
            // aapt resource value: 0x7f040007
            public static int _16 = 2130968583;
            
            // aapt resource value: 0x7f040008
            public static int _17 = 2130968584;
            
            // aapt resource value: 0x7f040009
            public static int _18 = 2130968585;
            
            // aapt resource value: 0x7f04000a
            public static int _19 = 2130968586;
            
            // aapt resource value: 0x7f04000b
            public static int _2 = 2130968587;
            
            // aapt resource value: 0x7f04000c
            public static int _20 = 2130968588;
            
            // aapt resource value: 0x7f04000d
            public static int _3 = 2130968589;
            
            // aapt resource value: 0x7f04000e
            public static int _4 = 2130968590;
            
            // aapt resource value: 0x7f04000f
            public static int _5 = 2130968591;
            
            // aapt resource value: 0x7f040010
            public static int _6 = 2130968592;
            
            // aapt resource value: 0x7f040011
            public static int _7 = 2130968593;
            
            // aapt resource value: 0x7f040012
            public static int _8 = 2130968594;
            
            // aapt resource value: 0x7f040013
            public static int _9 = 2130968595;
            
            // aapt resource value: 0x7f040014
            public static int notification = 2130968596;
            
            // aapt resource value: 0x7f040015
            public static int notification2 = 2130968597;
            
            // aapt resource value: 0x7f040016
            public static int ThreeBeeps = 2130968598;
            
            static Raw()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw()
            {
            }
        }
        
        /// <summary>
        ///  Wrapper class for all string resources that are present in res/values/*.xml<br>
        /// This class is created by the Mono for Android during the build process - manual changes
        /// will be overwrited.
        /// </summary>
        public class String
        {
            
            // aapt resource value: 0x7f050008
            public static int all_days_selected_secondary_label = 2131034120;
            
            // aapt resource value: 0x7f050033
            public static int analytics_key = 2131034163;
            
            // aapt resource value: 0x7f050001
            public static int app_name = 2131034113;
            
            // aapt resource value: 0x7f050017
            public static int audio_library_label = 2131034135;
            
            // aapt resource value: 0x7f05001b
            public static int buy_message = 2131034139;
            
            // aapt resource value: 0x7f050010
            public static int buy_pro_version_message = 2131034128;

            // aapt resource value: 0x7f05000b
            public static int custom_interval_is_off_message = 2131034123;

            // aapt resource value: 0x7f05000a
            public static int custom_interval_is_on_message = 2131034122;

            // aapt resource value: 0x7f050009
            public static int custom_interval_on_off_label = 2131034121;
            
            // aapt resource value: 0x7f05000e
            public static int custom_interval_selection_dialog_label = 2131034126;
            
            // aapt resource value: 0x7f050006
            public static int custom_interval_settings_label = 2131034118;
            
            // aapt resource value: 0x7f05000d
            public static int custom_interval_sound_label = 2131034125;
            
            // aapt resource value: 0x7f05000c
            public static int custom_interval_vibration_label = 2131034124;
            
            // aapt resource value: 0x7f050007
            public static int disable_day_pro_feature_message = 2131034119;

            // aapt resource value: 0x7f050005
            public static int do_not_disturb_mode_settings_label = 2131034117;

            // aapt resource value: 0x7f05002f
            public static int emoj_dislike = 2131034159;
            
            // aapt resource value: 0x7f050032
            public static int emoj_feedback_notitication_text = 2131034162;
            
            // aapt resource value: 0x7f05002e
            public static int emoj_like = 2131034158;
            
            // aapt resource value: 0x7f050030
            public static int emoj_neutral = 2131034160;
            
            // aapt resource value: 0x7f050031
            public static int emoj_thankyou_message = 2131034161;
            
            // aapt resource value: 0x7f050003
            public static int enabled_time_changed_notification_text = 2131034115;
            
            // aapt resource value: 0x7f050002
            public static int enabled_time_label = 2131034114;
            
            // aapt resource value: 0x7f050019
            public static int help_label = 2131034137;

            // aapt resource value: 0x7f050004
            public static int hourly_chime_settings_label = 2131034116;
            
            // aapt resource value: 0x7f050011
            public static int hourly_sound_on_off_label = 2131034129;

            // aapt resource value: 0x7f050012
            public static int hourly_vibration_label = 2131034130;
            
            // aapt resource value: 0x7f05001f
            public static int interval_help_text = 2131034143;
            
            // aapt resource value: 0x7f050000
            public static int library_name = 2131034112;
            
            // aapt resource value: 0x7f05001d
            public static int menu_service_started = 2131034141;
            
            // aapt resource value: 0x7f050020
            public static int no_help_available_message = 2131034144;
            
            // aapt resource value: 0x7f050024
            public static int paid_feature_message = 2131034148;
            
            // aapt resource value: 0x7f050026
            public static int pro_version_label = 2131034150;
            
            // aapt resource value: 0x7f05002d
            public static int rate_app_label = 2131034157;
            
            // aapt resource value: 0x7f05001c
            public static int reboot_reschedule_in_pro_version = 2131034140;
            
            // aapt resource value: 0x7f05001a
            public static int service_stopped = 2131034138;
            
            // aapt resource value: 0x7f050018
            public static int settings_label = 2131034136;
            
            // aapt resource value: 0x7f050034
            public static int sleep_label = 2131034164;
            
            // aapt resource value: 0x7f050013
            public static int sound_disable_validation_message = 2131034131;
            
            // aapt resource value: 0x7f050027
            public static int sound_label = 2131034151;
            
            // aapt resource value: 0x7f050016
            public static int sound_turned_off = 2131034134;
            
            // aapt resource value: 0x7f050015
            public static int sound_turned_on = 2131034133;
            
            // aapt resource value: 0x7f050025
            public static int to_be_implemented = 2131034149;
            
            // aapt resource value: 0x7f05002b
            public static int uninstall_free_version_message = 2131034155;
            
            // aapt resource value: 0x7f05002c
            public static int uninstall_free_version_ok_button = 2131034156;
            
            // aapt resource value: 0x7f05002a
            public static int uninstall_free_version_title = 2131034154;

            // aapt resource value: 0x7f050014
            public static int vibration_disable_validation_message = 2131034132;

            // aapt resource value: 0x7f05000f
            public static int vibration_mode_label = 2131034127;
            
            // aapt resource value: 0x7f05001e
            public static int vibration_training = 2131034142;

            // aapt resource value: 0x7f050022
            public static int vibration_turned_off = 2131034146;
            
            // aapt resource value: 0x7f050021
            public static int vibration_turned_on = 2131034145;
            
            // aapt resource value: 0x7f050029
            public static int volume_is_too_low_message = 2131034153;

            // aapt resource value: 0x7f050028
            public static int volume_label = 2131034152;

            // aapt resource value: 0x7f050035
            public static int wake_label = 2131034165;
            
            // aapt resource value: 0x7f050023
            public static int wakeup_time_changed = 2131034147;
            
            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String()
            {
            }
        }
        
        /// <summary>
        /// Wrapper class for all defined styles (from res/values/*.xml).
        /// This class is created by the Mono for Android during the build process - manual changes
        /// will be overwrited.
        /// </summary>
        public class Style
        {
            
            // aapt resource value: 0x7f060000
            public static int SwipeDismiss = 2131099648;
            
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style()
            {
            }
        }
        
        /// <summary>
        /// Wrapper class for all declared custom lookable attributes (from res/values/attrs.xml).
        /// This class is created by the Mono for Android during the build process - manual changes
        /// will be overwrited.
        /// </summary>
        public class Styleable
        {
            
            // aapt resource value: { 0x7f010000 }
            public static int[] TimePicker = new int[] {
                    2130771968};
            
            // aapt resource value: 0
            public static int TimePicker_hourFormat = 0;
            static Styleable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable()
            {
            }
        }
    }
}
