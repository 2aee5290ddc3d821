#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("LanlaRa.Android.Resource", IsApplication=true)]

namespace LanlaRa.Android
{
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::PCLStorage.Resource.String.ApplicationName = global::LanlaRa.Android.Resource.String.ApplicationName;
			global::PCLStorage.Resource.String.Hello = global::LanlaRa.Android.Resource.String.Hello;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_active_month_bg = global::LanlaRa.Android.Resource.Color.calendar_active_month_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_bg = global::LanlaRa.Android.Resource.Color.calendar_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_divider = global::LanlaRa.Android.Resource.Color.calendar_divider;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_highlighted_day_bg = global::LanlaRa.Android.Resource.Color.calendar_highlighted_day_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_inactive_month_bg = global::LanlaRa.Android.Resource.Color.calendar_inactive_month_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_selected_day_bg = global::LanlaRa.Android.Resource.Color.calendar_selected_day_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_selected_range_bg = global::LanlaRa.Android.Resource.Color.calendar_selected_range_bg;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_text_active = global::LanlaRa.Android.Resource.Color.calendar_text_active;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_text_inactive = global::LanlaRa.Android.Resource.Color.calendar_text_inactive;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_text_selected = global::LanlaRa.Android.Resource.Color.calendar_text_selected;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_text_selector = global::LanlaRa.Android.Resource.Color.calendar_text_selector;
			global::Xamarin.Forms.Labs.Droid.Resource.Color.calendar_text_unselectable = global::LanlaRa.Android.Resource.Color.calendar_text_unselectable;
			global::Xamarin.Forms.Labs.Droid.Resource.Dimension.calendar_day_headers_paddingbottom = global::LanlaRa.Android.Resource.Dimension.calendar_day_headers_paddingbottom;
			global::Xamarin.Forms.Labs.Droid.Resource.Dimension.calendar_month_title_bottommargin = global::LanlaRa.Android.Resource.Dimension.calendar_month_title_bottommargin;
			global::Xamarin.Forms.Labs.Droid.Resource.Dimension.calendar_month_topmargin = global::LanlaRa.Android.Resource.Dimension.calendar_month_topmargin;
			global::Xamarin.Forms.Labs.Droid.Resource.Dimension.calendar_text_medium = global::LanlaRa.Android.Resource.Dimension.calendar_text_medium;
			global::Xamarin.Forms.Labs.Droid.Resource.Dimension.calendar_text_small = global::LanlaRa.Android.Resource.Dimension.calendar_text_small;
			global::Xamarin.Forms.Labs.Droid.Resource.Drawable.ad16 = global::LanlaRa.Android.Resource.Drawable.ad16;
			global::Xamarin.Forms.Labs.Droid.Resource.Drawable.calendar_bg_selector = global::LanlaRa.Android.Resource.Drawable.calendar_bg_selector;
			global::Xamarin.Forms.Labs.Droid.Resource.Id.calendar_grid = global::LanlaRa.Android.Resource.Id.calendar_grid;
			global::Xamarin.Forms.Labs.Droid.Resource.Id.calendar_view = global::LanlaRa.Android.Resource.Id.calendar_view;
			global::Xamarin.Forms.Labs.Droid.Resource.Id.title = global::LanlaRa.Android.Resource.Id.title;
			global::Xamarin.Forms.Labs.Droid.Resource.Layout.calendar_picker = global::LanlaRa.Android.Resource.Layout.calendar_picker;
			global::Xamarin.Forms.Labs.Droid.Resource.Layout.dialog = global::LanlaRa.Android.Resource.Layout.dialog;
			global::Xamarin.Forms.Labs.Droid.Resource.Layout.month = global::LanlaRa.Android.Resource.Layout.month;
			global::Xamarin.Forms.Labs.Droid.Resource.Layout.week = global::LanlaRa.Android.Resource.Layout.week;
			global::Xamarin.Forms.Labs.Droid.Resource.String.day_name_format = global::LanlaRa.Android.Resource.String.day_name_format;
			global::Xamarin.Forms.Labs.Droid.Resource.String.full_date_format = global::LanlaRa.Android.Resource.String.full_date_format;
			global::Xamarin.Forms.Labs.Droid.Resource.String.invalid_date = global::LanlaRa.Android.Resource.String.invalid_date;
			global::Xamarin.Forms.Labs.Droid.Resource.String.library_name = global::LanlaRa.Android.Resource.String.library_name;
			global::Xamarin.Forms.Labs.Droid.Resource.String.month_name_format = global::LanlaRa.Android.Resource.String.month_name_format;
			global::Xamarin.Forms.Labs.Droid.Resource.Style.CalendarCell = global::LanlaRa.Android.Resource.Style.CalendarCell;
			global::Xamarin.Forms.Labs.Droid.Resource.Style.CalendarCell_CalendarDate = global::LanlaRa.Android.Resource.Style.CalendarCell_CalendarDate;
			global::Xamarin.Forms.Labs.Droid.Resource.Style.CalendarCell_DayHeader = global::LanlaRa.Android.Resource.Style.CalendarCell_DayHeader;
			global::Xamarin.Forms.Labs.Droid.Resource.Style.CalendarTitle = global::LanlaRa.Android.Resource.Style.CalendarTitle;
		}
		
		public class Attribute
		{
			
			// aapt resource value: 0x7f010009
			public const int alpha = 2130771977;
			
			// aapt resource value: 0x7f010000
			public const int coordinatorLayoutStyle = 2130771968;
			
			// aapt resource value: 0x7f010011
			public const int font = 2130771985;
			
			// aapt resource value: 0x7f01000a
			public const int fontProviderAuthority = 2130771978;
			
			// aapt resource value: 0x7f01000d
			public const int fontProviderCerts = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int fontProviderFetchStrategy = 2130771982;
			
			// aapt resource value: 0x7f01000f
			public const int fontProviderFetchTimeout = 2130771983;
			
			// aapt resource value: 0x7f01000b
			public const int fontProviderPackage = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int fontProviderQuery = 2130771980;
			
			// aapt resource value: 0x7f010010
			public const int fontStyle = 2130771984;
			
			// aapt resource value: 0x7f010013
			public const int fontVariationSettings = 2130771987;
			
			// aapt resource value: 0x7f010012
			public const int fontWeight = 2130771986;
			
			// aapt resource value: 0x7f010001
			public const int keylines = 2130771969;
			
			// aapt resource value: 0x7f010004
			public const int layout_anchor = 2130771972;
			
			// aapt resource value: 0x7f010006
			public const int layout_anchorGravity = 2130771974;
			
			// aapt resource value: 0x7f010003
			public const int layout_behavior = 2130771971;
			
			// aapt resource value: 0x7f010008
			public const int layout_dodgeInsetEdges = 2130771976;
			
			// aapt resource value: 0x7f010007
			public const int layout_insetEdge = 2130771975;
			
			// aapt resource value: 0x7f010005
			public const int layout_keyline = 2130771973;
			
			// aapt resource value: 0x7f010002
			public const int statusBarBackground = 2130771970;
			
			// aapt resource value: 0x7f010014
			public const int ttcIndex = 2130771988;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public class Color
		{
			
			// aapt resource value: 0x7f050000
			public const int calendar_active_month_bg = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int calendar_bg = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int calendar_divider = 2131034114;
			
			// aapt resource value: 0x7f050005
			public const int calendar_highlighted_day_bg = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int calendar_inactive_month_bg = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int calendar_selected_day_bg = 2131034116;
			
			// aapt resource value: 0x7f050006
			public const int calendar_selected_range_bg = 2131034118;
			
			// aapt resource value: 0x7f050008
			public const int calendar_text_active = 2131034120;
			
			// aapt resource value: 0x7f050007
			public const int calendar_text_inactive = 2131034119;
			
			// aapt resource value: 0x7f050009
			public const int calendar_text_selected = 2131034121;
			
			// aapt resource value: 0x7f050012
			public const int calendar_text_selector = 2131034130;
			
			// aapt resource value: 0x7f05000a
			public const int calendar_text_unselectable = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int notification_action_color_filter = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int notification_icon_bg_color = 2131034127;
			
			// aapt resource value: 0x7f05000b
			public const int notification_material_background_media_default_color = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int primary_text_default_material_dark = 2131034124;
			
			// aapt resource value: 0x7f050010
			public const int ripple_material_light = 2131034128;
			
			// aapt resource value: 0x7f05000d
			public const int secondary_text_default_material_dark = 2131034125;
			
			// aapt resource value: 0x7f050011
			public const int secondary_text_default_material_light = 2131034129;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public class Dimension
		{
			
			// aapt resource value: 0x7f060000
			public const int calendar_day_headers_paddingbottom = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int calendar_month_title_bottommargin = 2131099650;
			
			// aapt resource value: 0x7f060001
			public const int calendar_month_topmargin = 2131099649;
			
			// aapt resource value: 0x7f060003
			public const int calendar_text_medium = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int calendar_text_small = 2131099652;
			
			// aapt resource value: 0x7f06000d
			public const int compat_button_inset_horizontal_material = 2131099661;
			
			// aapt resource value: 0x7f06000e
			public const int compat_button_inset_vertical_material = 2131099662;
			
			// aapt resource value: 0x7f06000f
			public const int compat_button_padding_horizontal_material = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int compat_button_padding_vertical_material = 2131099664;
			
			// aapt resource value: 0x7f060011
			public const int compat_control_corner_material = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int compat_notification_large_icon_max_height = 2131099666;
			
			// aapt resource value: 0x7f060013
			public const int compat_notification_large_icon_max_width = 2131099667;
			
			// aapt resource value: 0x7f060014
			public const int notification_action_icon_size = 2131099668;
			
			// aapt resource value: 0x7f060015
			public const int notification_action_text_size = 2131099669;
			
			// aapt resource value: 0x7f060016
			public const int notification_big_circle_margin = 2131099670;
			
			// aapt resource value: 0x7f06000a
			public const int notification_content_margin_start = 2131099658;
			
			// aapt resource value: 0x7f060017
			public const int notification_large_icon_height = 2131099671;
			
			// aapt resource value: 0x7f060018
			public const int notification_large_icon_width = 2131099672;
			
			// aapt resource value: 0x7f06000b
			public const int notification_main_column_padding_top = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int notification_media_narrow_margin = 2131099660;
			
			// aapt resource value: 0x7f060019
			public const int notification_right_icon_size = 2131099673;
			
			// aapt resource value: 0x7f060009
			public const int notification_right_side_padding_top = 2131099657;
			
			// aapt resource value: 0x7f06001a
			public const int notification_small_icon_background_padding = 2131099674;
			
			// aapt resource value: 0x7f06001b
			public const int notification_small_icon_size_as_large = 2131099675;
			
			// aapt resource value: 0x7f06001c
			public const int notification_subtext_size = 2131099676;
			
			// aapt resource value: 0x7f06001d
			public const int notification_top_pad = 2131099677;
			
			// aapt resource value: 0x7f06001e
			public const int notification_top_pad_large_text = 2131099678;
			
			// aapt resource value: 0x7f060005
			public const int subtitle_corner_radius = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int subtitle_outline_width = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int subtitle_shadow_offset = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int subtitle_shadow_radius = 2131099656;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Accident = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int Accident_small = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ad16 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int android_loadMore = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int AppBackground = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ApplicationIcon = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int ApplicationIconRed = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int back = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int back2 = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int back2bak = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int BackButton_small = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int Background = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int backward = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int calendar_bg_selector = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int Camera = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int Camera_small_small = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int car = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int CarousellKreise = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int Contract = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int Contract_small = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int Contract_small_small = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Contract_small_small2 = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int Contract_small_small2_off = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int Cross = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int DamageReport = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int DamageReport_small = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int DamageReport_small_small = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int DamageReport_small_small2 = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int DamageReport_small_small2_off = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int Documents = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int Documents_small = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int Documents_small_small = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int Documents_small_small2 = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int Dreieck = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int Driver = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int Driver_small = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int Driver_small_small = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int Driver_small_small2 = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int Driver_small_small2_off = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int erneuern_black_small_small = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int Extras = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int Extras_small = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int FAQ = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int FAQ_small = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int FAQ_small_small = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int FAQ_small_small_bak = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int LANVENO = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int LANVENO_small_small = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int ForwardButton_small = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int FuelCards = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int FuelCards_small = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int FuelCards_small_small = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int FuelCards_small_small2 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int FuelCards_small_small2_off = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int Icon = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int ImportantContacts = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int ImportantContacts_small = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int ImportantContacts_small_small = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int ImportantContacts_small_small2 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int ImportantContacts_small_small2_off = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int ImportantContactsRed_small_small = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int kopie = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int Kreise31 = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int Kreise32 = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int Kreise33 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int Kreise41 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int Kreise42 = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int Kreise43 = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int Kreise44 = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int LoginBackground = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int LoginBackground2 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int logo_fl_hochversion_WEB = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int Logo_LANVENO_klein = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int logowhite = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int logowhite_small = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int minus = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int More = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int More_small = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int More_small_small = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int More_small_small2 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int MOT = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int MOT_small = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int MOT_small_small = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int MOT_small_small2 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int MOT_small_small2_off = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int NewMail_black_small_small = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int notification_action_background = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int notification_bg = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int notification_bg_low = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int notification_bg_low_normal = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int notification_bg_low_pressed = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int notification_bg_normal = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int notification_bg_normal_pressed = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int notification_icon_background = 2130837597;
			
			// aapt resource value: 0x7f020088
			public const int notification_template_icon_bg = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int notification_template_icon_low_bg = 2130837641;
			
			// aapt resource value: 0x7f02005e
			public const int notification_tile_bg = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int notify_panel_notification_icon_bg = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int Password = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int Password_small = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int Password_small_small = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int Password_small_small2 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int pictureBackground = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int QuickMenuBackground = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int Screenshot_2013 = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int Search = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int Search_small = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int Search_small_small = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int Search_small_small2 = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int splash = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int splash_new = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int StoreLogo = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int StoreLogoBeta = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int StoreLogoBreit = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int StoreLogoQuad = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int test = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int testbild = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int Tickets = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int Tickets_small = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int Tickets_small_small = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int Tickets_small_small2 = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int Tile = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int TileBeta = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int UpdateMileage = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int UpdateMileage_small = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int UpdateMileage_small_small = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int UpdateMileage_small_small2 = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int UpdateMileage_small_small2_off = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int Vehicle = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int Vehicle_small = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int Vehicle_small_small = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int Vehicle_small_small2 = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int Vehicle_small_small2_off = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int VehicleData = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int VehicleData_small = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int VehicleData_small_small = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int VehicleData_small_small2 = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int VehicleData_small_small2_off = 2130837639;
			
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
			
			// aapt resource value: 0x7f0a0027
			public const int action0 = 2131361831;
			
			// aapt resource value: 0x7f0a0024
			public const int action_container = 2131361828;
			
			// aapt resource value: 0x7f0a002b
			public const int action_divider = 2131361835;
			
			// aapt resource value: 0x7f0a0025
			public const int action_image = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int action_text = 2131361830;
			
			// aapt resource value: 0x7f0a0035
			public const int actions = 2131361845;
			
			// aapt resource value: 0x7f0a0017
			public const int all = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int @async = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int blocking = 2131361817;
			
			// aapt resource value: 0x7f0a0008
			public const int bottom = 2131361800;
			
			// aapt resource value: 0x7f0a001f
			public const int button1 = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int button2 = 2131361824;
			
			// aapt resource value: 0x7f0a0023
			public const int calendar_grid = 2131361827;
			
			// aapt resource value: 0x7f0a001d
			public const int calendar_view = 2131361821;
			
			// aapt resource value: 0x7f0a0028
			public const int cancel_action = 2131361832;
			
			// aapt resource value: 0x7f0a0009
			public const int center = 2131361801;
			
			// aapt resource value: 0x7f0a000a
			public const int center_horizontal = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int center_vertical = 2131361803;
			
			// aapt resource value: 0x7f0a0030
			public const int chronometer = 2131361840;
			
			// aapt resource value: 0x7f0a000c
			public const int clip_horizontal = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int clip_vertical = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int end = 2131361806;
			
			// aapt resource value: 0x7f0a0037
			public const int end_padder = 2131361847;
			
			// aapt resource value: 0x7f0a000f
			public const int fill = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int fill_horizontal = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int fill_vertical = 2131361809;
			
			// aapt resource value: 0x7f0a001a
			public const int forever = 2131361818;
			
			// aapt resource value: 0x7f0a0032
			public const int icon = 2131361842;
			
			// aapt resource value: 0x7f0a0036
			public const int icon_group = 2131361846;
			
			// aapt resource value: 0x7f0a0031
			public const int info = 2131361841;
			
			// aapt resource value: 0x7f0a001b
			public const int italic = 2131361819;
			
			// aapt resource value: 0x7f0a0012
			public const int left = 2131361810;
			
			// aapt resource value: 0x7f0a0000
			public const int line1 = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int line3 = 2131361793;
			
			// aapt resource value: 0x7f0a002a
			public const int media_actions = 2131361834;
			
			// aapt resource value: 0x7f0a001e
			public const int myButton = 2131361822;
			
			// aapt resource value: 0x7f0a0016
			public const int none = 2131361814;
			
			// aapt resource value: 0x7f0a001c
			public const int normal = 2131361820;
			
			// aapt resource value: 0x7f0a0034
			public const int notification_background = 2131361844;
			
			// aapt resource value: 0x7f0a002d
			public const int notification_main_column = 2131361837;
			
			// aapt resource value: 0x7f0a002c
			public const int notification_main_column_container = 2131361836;
			
			// aapt resource value: 0x7f0a0021
			public const int progressBar1 = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int progressBar2 = 2131361826;
			
			// aapt resource value: 0x7f0a0013
			public const int right = 2131361811;
			
			// aapt resource value: 0x7f0a0033
			public const int right_icon = 2131361843;
			
			// aapt resource value: 0x7f0a002e
			public const int right_side = 2131361838;
			
			// aapt resource value: 0x7f0a0014
			public const int start = 2131361812;
			
			// aapt resource value: 0x7f0a0029
			public const int status_bar_latest_event_content = 2131361833;
			
			// aapt resource value: 0x7f0a0002
			public const int tag_transition_group = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int tag_unhandled_key_event_manager = 2131361795;
			
			// aapt resource value: 0x7f0a0004
			public const int tag_unhandled_key_listeners = 2131361796;
			
			// aapt resource value: 0x7f0a0005
			public const int text = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int text2 = 2131361798;
			
			// aapt resource value: 0x7f0a002f
			public const int time = 2131361839;
			
			// aapt resource value: 0x7f0a0007
			public const int title = 2131361799;
			
			// aapt resource value: 0x7f0a0015
			public const int top = 2131361813;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public class Integer
		{
			
			// aapt resource value: 0x7f090000
			public const int cancel_button_image_alpha = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int status_bar_notification_info_maxnum = 2131296257;
			
			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int calendar_picker = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int dialog = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Main = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int month = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int notification_action = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int notification_action_tombstone = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int notification_media_action = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int notification_media_cancel_action = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int notification_template_big_media = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int notification_template_big_media_custom = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int notification_template_big_media_narrow = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int notification_template_big_media_narrow_custom = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int notification_template_custom_big = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int notification_template_icon_group = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int notification_template_lines_media = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int notification_template_media = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int notification_template_media_custom = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int notification_template_part_chronometer = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int notification_template_part_time = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int test = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int week = 2130903060;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f070007
			public const int ApplicationName = 2131165191;
			
			// aapt resource value: 0x7f070006
			public const int Hello = 2131165190;
			
			// aapt resource value: 0x7f070009
			public const int app_name = 2131165193;
			
			// aapt resource value: 0x7f070001
			public const int day_name_format = 2131165185;
			
			// aapt resource value: 0x7f070004
			public const int full_date_format = 2131165188;
			
			// aapt resource value: 0x7f070008
			public const int hello = 2131165192;
			
			// aapt resource value: 0x7f070002
			public const int invalid_date = 2131165186;
			
			// aapt resource value: 0x7f070000
			public const int library_name = 2131165184;
			
			// aapt resource value: 0x7f070003
			public const int month_name_format = 2131165187;
			
			// aapt resource value: 0x7f070005
			public const int status_bar_notification_info_overflow = 2131165189;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public class Style
		{
			
			// aapt resource value: 0x7f080001
			public const int CalendarCell = 2131230721;
			
			// aapt resource value: 0x7f080003
			public const int CalendarCell_CalendarDate = 2131230723;
			
			// aapt resource value: 0x7f080002
			public const int CalendarCell_DayHeader = 2131230722;
			
			// aapt resource value: 0x7f080000
			public const int CalendarTitle = 2131230720;
			
			// aapt resource value: 0x7f08000a
			public const int TextAppearance_Compat_Notification = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int TextAppearance_Compat_Notification_Info = 2131230731;
			
			// aapt resource value: 0x7f080004
			public const int TextAppearance_Compat_Notification_Info_Media = 2131230724;
			
			// aapt resource value: 0x7f080010
			public const int TextAppearance_Compat_Notification_Line2 = 2131230736;
			
			// aapt resource value: 0x7f080008
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131230728;
			
			// aapt resource value: 0x7f080005
			public const int TextAppearance_Compat_Notification_Media = 2131230725;
			
			// aapt resource value: 0x7f08000c
			public const int TextAppearance_Compat_Notification_Time = 2131230732;
			
			// aapt resource value: 0x7f080006
			public const int TextAppearance_Compat_Notification_Time_Media = 2131230726;
			
			// aapt resource value: 0x7f08000d
			public const int TextAppearance_Compat_Notification_Title = 2131230733;
			
			// aapt resource value: 0x7f080007
			public const int TextAppearance_Compat_Notification_Title_Media = 2131230727;
			
			// aapt resource value: 0x7f080011
			public const int Theme_Splash = 2131230737;
			
			// aapt resource value: 0x7f08000e
			public const int Widget_Compat_NotificationActionContainer = 2131230734;
			
			// aapt resource value: 0x7f08000f
			public const int Widget_Compat_NotificationActionText = 2131230735;
			
			// aapt resource value: 0x7f080009
			public const int Widget_Support_CoordinatorLayout = 2131230729;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Xml
		{
			
			// aapt resource value: 0x7f040000
			public const int file_paths = 2130968576;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
		
		public class Styleable
		{
			
			public static int[] ColorStateListItem = new int[] {
					16843173,
					16843551,
					2130771977};
			// aapt resource value: 2
			public const int ColorStateListItem_alpha = 2;
			
			// aapt resource value: 1
			public const int ColorStateListItem_android_alpha = 1;
			
			// aapt resource value: 0
			public const int ColorStateListItem_android_color = 0;
			
			public static int[] CoordinatorLayout = new int[] {
					2130771969,
					2130771970};
			// aapt resource value: 0
			public const int CoordinatorLayout_keylines = 0;
			
			// aapt resource value: 1
			public const int CoordinatorLayout_statusBarBackground = 1;
			
			public static int[] CoordinatorLayout_Layout = new int[] {
					16842931,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976};
			// aapt resource value: 0
			public const int CoordinatorLayout_Layout_android_layout_gravity = 0;
			
			// aapt resource value: 2
			public const int CoordinatorLayout_Layout_layout_anchor = 2;
			
			// aapt resource value: 4
			public const int CoordinatorLayout_Layout_layout_anchorGravity = 4;
			
			// aapt resource value: 1
			public const int CoordinatorLayout_Layout_layout_behavior = 1;
			
			// aapt resource value: 6
			public const int CoordinatorLayout_Layout_layout_dodgeInsetEdges = 6;
			
			// aapt resource value: 5
			public const int CoordinatorLayout_Layout_layout_insetEdge = 5;
			
			// aapt resource value: 3
			public const int CoordinatorLayout_Layout_layout_keyline = 3;
			
			public static int[] FontFamily = new int[] {
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983};
			// aapt resource value: 0
			public const int FontFamily_fontProviderAuthority = 0;
			
			// aapt resource value: 3
			public const int FontFamily_fontProviderCerts = 3;
			
			// aapt resource value: 4
			public const int FontFamily_fontProviderFetchStrategy = 4;
			
			// aapt resource value: 5
			public const int FontFamily_fontProviderFetchTimeout = 5;
			
			// aapt resource value: 1
			public const int FontFamily_fontProviderPackage = 1;
			
			// aapt resource value: 2
			public const int FontFamily_fontProviderQuery = 2;
			
			public static int[] FontFamilyFont = new int[] {
					16844082,
					16844083,
					16844095,
					16844143,
					16844144,
					2130771984,
					2130771985,
					2130771986,
					2130771987,
					2130771988};
			// aapt resource value: 0
			public const int FontFamilyFont_android_font = 0;
			
			// aapt resource value: 2
			public const int FontFamilyFont_android_fontStyle = 2;
			
			// aapt resource value: 4
			public const int FontFamilyFont_android_fontVariationSettings = 4;
			
			// aapt resource value: 1
			public const int FontFamilyFont_android_fontWeight = 1;
			
			// aapt resource value: 3
			public const int FontFamilyFont_android_ttcIndex = 3;
			
			// aapt resource value: 6
			public const int FontFamilyFont_font = 6;
			
			// aapt resource value: 5
			public const int FontFamilyFont_fontStyle = 5;
			
			// aapt resource value: 8
			public const int FontFamilyFont_fontVariationSettings = 8;
			
			// aapt resource value: 7
			public const int FontFamilyFont_fontWeight = 7;
			
			// aapt resource value: 9
			public const int FontFamilyFont_ttcIndex = 9;
			
			public static int[] GradientColor = new int[] {
					16843165,
					16843166,
					16843169,
					16843170,
					16843171,
					16843172,
					16843265,
					16843275,
					16844048,
					16844049,
					16844050,
					16844051};
			// aapt resource value: 7
			public const int GradientColor_android_centerColor = 7;
			
			// aapt resource value: 3
			public const int GradientColor_android_centerX = 3;
			
			// aapt resource value: 4
			public const int GradientColor_android_centerY = 4;
			
			// aapt resource value: 1
			public const int GradientColor_android_endColor = 1;
			
			// aapt resource value: 10
			public const int GradientColor_android_endX = 10;
			
			// aapt resource value: 11
			public const int GradientColor_android_endY = 11;
			
			// aapt resource value: 5
			public const int GradientColor_android_gradientRadius = 5;
			
			// aapt resource value: 0
			public const int GradientColor_android_startColor = 0;
			
			// aapt resource value: 8
			public const int GradientColor_android_startX = 8;
			
			// aapt resource value: 9
			public const int GradientColor_android_startY = 9;
			
			// aapt resource value: 6
			public const int GradientColor_android_tileMode = 6;
			
			// aapt resource value: 2
			public const int GradientColor_android_type = 2;
			
			public static int[] GradientColorItem = new int[] {
					16843173,
					16844052};
			// aapt resource value: 0
			public const int GradientColorItem_android_color = 0;
			
			// aapt resource value: 1
			public const int GradientColorItem_android_offset = 1;
			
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
#pragma warning restore 1591
