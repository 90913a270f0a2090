#pragma warning disable 1591

namespace Zalreria {
	
	
	/// <summary>
	///  Auto-generated class containing references to application resources.
	/// </summary>
	public partial class Resource {
		
		public partial class Array {
			
			// aapt resource value: 0x7f050000
			public const int article_counts = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int font_size_entries = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int font_size_values = 2131034114;
			static Array() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Array() {
			}
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010117
			public const int fontPath = 2130772247;
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Boolean {
			
			// aapt resource value: 0x7f0d0007
			public const int apply_list_gradient_effect = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int isLargeTablet = 2131558408;
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f080056
			public const int abc_primary_text_disable_only_material_dark = 2131230806;
			
			// aapt resource value: 0x7f080065
			public const int accent = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int material_blue_200 = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int nav_bar = 2131230823;
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public partial class Dimension {
			
			// aapt resource value: 0x7f0b004a
			public const int flexible_space_image_height = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int shadow_width = 2131427403;
			
			// aapt resource value: 0x7f0b004c
			public const int slidingmenu_offset = 2131427404;
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int ab_background_textured_custom = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ab_bottom_solid_custom = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ab_solid_custom = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ab_stacked_solid_custom = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int ab_texture_tile_custom = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int ab_transparent_custom = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int abc_ab_share_pack_mtrl_alpha = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int abc_btn_borderless_material = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int abc_btn_check_material = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int abc_btn_check_to_on_mtrl_000 = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int abc_btn_check_to_on_mtrl_015 = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int abc_btn_default_mtrl_shape = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int abc_btn_radio_material = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int abc_btn_radio_to_on_mtrl_000 = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int abc_btn_radio_to_on_mtrl_015 = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int abc_btn_rating_star_off_mtrl_alpha = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int abc_btn_rating_star_on_mtrl_alpha = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int abc_btn_switch_to_on_mtrl_00001 = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int abc_btn_switch_to_on_mtrl_00012 = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int abc_cab_background_internal_bg = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int abc_cab_background_top_material = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int abc_cab_background_top_mtrl_alpha = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int abc_dialog_material_background_dark = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int abc_dialog_material_background_light = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int abc_edit_text_material = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int abc_ic_ab_back_mtrl_am_alpha = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int abc_ic_clear_mtrl_alpha = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int abc_ic_commit_search_api_mtrl_alpha = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int abc_ic_go_search_api_mtrl_alpha = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int abc_ic_menu_cut_mtrl_alpha = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int abc_ic_menu_moreoverflow_mtrl_alpha = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int abc_ic_menu_selectall_mtrl_alpha = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int abc_ic_menu_share_mtrl_alpha = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int abc_ic_search_api_mtrl_alpha = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int abc_ic_voice_search_api_mtrl_alpha = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int abc_item_background_holo_dark = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int abc_item_background_holo_light = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int abc_list_divider_mtrl_alpha = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int abc_list_focused_holo = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int abc_list_longpressed_holo = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int abc_list_pressed_holo_dark = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int abc_list_pressed_holo_light = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int abc_list_selector_background_transition_holo_dark = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int abc_list_selector_background_transition_holo_light = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int abc_list_selector_disabled_holo_dark = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int abc_list_selector_disabled_holo_light = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int abc_list_selector_holo_dark = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int abc_list_selector_holo_light = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int abc_menu_hardkey_panel_mtrl_mult = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int abc_popup_background_mtrl_mult = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int abc_ratingbar_full_material = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int abc_spinner_mtrl_am_alpha = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int abc_spinner_textfield_background_material = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int abc_switch_thumb_material = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int abc_switch_track_mtrl_alpha = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int abc_tab_indicator_material = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int abc_tab_indicator_mtrl_alpha = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int abc_text_cursor_mtrl_alpha = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int abc_textfield_activated_mtrl_alpha = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int abc_textfield_default_mtrl_alpha = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int abc_textfield_search_activated_mtrl_alpha = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int abc_textfield_search_default_mtrl_alpha = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int abc_textfield_search_material = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int About_icon = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int action_menu = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int action_settings = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int actionBar_background = 2130837572;
			
			// aapt resource value: 0x7f0200ef
			public const int actionbar_icon = 2130837743;
			
			// aapt resource value: 0x7f020045
			public const int Arrow = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int Auto = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int avatar = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int avo_sponsored_background = 2130837576;
			
			// aapt resource value: 0x7f0200f0
			public const int ball2 = 2130837744;
			
			// aapt resource value: 0x7f020049
			public const int Bookmark = 2130837577;
			
			// aapt resource value: 0x7f0200f1
			public const int boot_text_1 = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int boot_text_10 = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int boot_text_11 = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int boot_text_2 = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int boot_text_3 = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int boot_text_4 = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int boot_text_5 = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int boot_text_6 = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int boot_text_7 = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int boot_text_8 = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int boot_text_9 = 2130837755;
			
			// aapt resource value: 0x7f02004a
			public const int bottomEditTextBackground = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int btn_cab_done_custom = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int btn_cab_done_default_custom = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int btn_cab_done_focused_custom = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int btn_cab_done_pressed_custom = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int Business = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int button_border = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int cab_background_bottom_custom = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int cab_background_top_custom = 2130837586;
			
			// aapt resource value: 0x7f0200fc
			public const int car = 2130837756;
			
			// aapt resource value: 0x7f020053
			public const int checkButton = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int com_facebook_button_background = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int com_facebook_button_icon = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int com_facebook_button_like_background = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int com_facebook_button_like_icon_selected = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int com_facebook_button_login_silver_background = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int com_facebook_button_send_background = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int com_facebook_button_send_icon = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int com_facebook_close = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int com_facebook_profile_picture_blank_portrait = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int com_facebook_profile_picture_blank_square = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int com_facebook_tooltip_black_background = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int com_facebook_tooltip_black_bottomnub = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int com_facebook_tooltip_black_topnub = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int com_facebook_tooltip_black_xout = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int com_facebook_tooltip_blue_background = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int com_facebook_tooltip_blue_bottomnub = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int com_facebook_tooltip_blue_topnub = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int com_facebook_tooltip_blue_xout = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int common_full_open_on_phone = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int common_ic_googleplayservices = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int common_signin_btn_icon_dark = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int common_signin_btn_icon_disabled_dark = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int common_signin_btn_icon_disabled_focus_dark = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int common_signin_btn_icon_disabled_focus_light = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int common_signin_btn_icon_disabled_light = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int common_signin_btn_icon_focus_dark = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int common_signin_btn_icon_focus_light = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int common_signin_btn_icon_light = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int common_signin_btn_icon_normal_dark = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int common_signin_btn_icon_normal_light = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int common_signin_btn_icon_pressed_dark = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int common_signin_btn_icon_pressed_light = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int common_signin_btn_text_dark = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int common_signin_btn_text_disabled_dark = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int common_signin_btn_text_disabled_focus_dark = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int common_signin_btn_text_disabled_focus_light = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int common_signin_btn_text_disabled_light = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int common_signin_btn_text_focus_dark = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int common_signin_btn_text_focus_light = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int common_signin_btn_text_light = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int common_signin_btn_text_normal_dark = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int common_signin_btn_text_normal_light = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int common_signin_btn_text_pressed_dark = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int common_signin_btn_text_pressed_light = 2130837631;
			
			// aapt resource value: 0x7f0200fd
			public const int cube = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int default_source = 2130837758;
			
			// aapt resource value: 0x7f020080
			public const int defaultImage = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int dummy_selector = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int Entertainment = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int food = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int gradient_bg = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int gradient_bg_hover = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int graySquare = 2130837638;
			
			// aapt resource value: 0x7f0200ff
			public const int grid_selector = 2130837759;
			
			// aapt resource value: 0x7f020087
			public const int Home = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int ic_action_search = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int ic_add_box_white = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int ic_add_sub = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int ic_arrow_back_white = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int ic_arrow_back_white_48dp = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int ic_done_white = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int ic_done_white_48dp = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int ic_library_books_white = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int ic_menu_moreoverflow_normal_holo_light = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int ic_more_vert_grey600_48dp = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int ic_newspaper_white = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int ic_plusone_medium_off_client = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int ic_plusone_small_off_client = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int ic_plusone_standard_off_client = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int ic_plusone_tall_off_client = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int ic_save_white_48dp = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int ic_settings_white = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int ic_share_white = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int ic_subscribed = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int ic_turned_in_not_white = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int ic_video_collection_white = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int Icon = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int image_bg = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int landing = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int Life = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int list_focused_custom = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int list_pressed_custom = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int list_selector = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int menu_dropdown_panel_custom = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int menuShadow = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int messenger_bubble_large_blue = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int messenger_bubble_large_white = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int messenger_bubble_small_blue = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int messenger_bubble_small_white = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int messenger_button_blue_bg_round = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int messenger_button_blue_bg_selector = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int messenger_button_send_round_shadow = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int messenger_button_white_bg_round = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int messenger_button_white_bg_selector = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int middleEditTextBackground = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int News = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int News_icon = 2130837681;
			
			// aapt resource value: 0x7f020100
			public const int no_url_icon = 2130837760;
			
			// aapt resource value: 0x7f0200ea
			public const int notification_template_icon_bg = 2130837738;
			
			// aapt resource value: 0x7f0200b2
			public const int Office = 2130837682;
			
			// aapt resource value: 0x7f020101
			public const int others = 2130837761;
			
			// aapt resource value: 0x7f0200b3
			public const int Page_Overview = 2130837683;
			
			// aapt resource value: 0x7f020102
			public const int paint_brush_telegraph = 2130837762;
			
			// aapt resource value: 0x7f0200b4
			public const int Photo_Design = 2130837684;
			
			// aapt resource value: 0x7f020103
			public const int placeholder = 2130837763;
			
			// aapt resource value: 0x7f0200b5
			public const int Plus = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int profile_icon = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int progress_bg_custom = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int progress_bg_holo_light = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int progress_horizontal_custom = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int progress_horizontal_holo_light = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int progress_primary_custom = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int progress_primary_holo_light = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int progress_secondary_custom = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int progress_secondary_holo_light = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int psts_background_tab = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int ptr_progress_horizontal_holo_center = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int ptr_progress_indeterminate_horizontal_holo = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int ptr_progress_primary_holo = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int ptr_progressbar_indeterminate_holo1 = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int ptr_progressbar_indeterminate_holo2 = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int ptr_progressbar_indeterminate_holo3 = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int ptr_progressbar_indeterminate_holo4 = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int ptr_progressbar_indeterminate_holo5 = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int ptr_progressbar_indeterminate_holo6 = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int ptr_progressbar_indeterminate_holo7 = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int ptr_progressbar_indeterminate_holo8 = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int rect_editText = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int rect_editText_bordered = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int sb__tablet_bkgnd = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int Science = 2130837710;
			
			// aapt resource value: 0x7f0200ed
			public const int secondary_color = 2130837741;
			
			// aapt resource value: 0x7f0200cf
			public const int selectable_background_custom = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int Settings = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int settingsShadow = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int shadow = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int shadowright = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int spinner_ab_default_custom = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int spinner_ab_disabled_custom = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int spinner_ab_focused_custom = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int spinner_ab_pressed_custom = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int spinner_background_ab_custom = 2130837720;
			
			// aapt resource value: 0x7f020104
			public const int spiral = 2130837764;
			
			// aapt resource value: 0x7f0200d9
			public const int Splash = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int Sports = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int star = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int Start = 2130837724;
			
			// aapt resource value: 0x7f020105
			public const int sunset = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int tab_background = 2130837766;
			
			// aapt resource value: 0x7f0200dd
			public const int tab_indicator_ab_custom = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int tab_selected_custom = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int tab_selected_focused_custom = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int tab_selected_pressed_custom = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int tab_unselected_custom = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int tab_unselected_focused_custom = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int tab_unselected_pressed_custom = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int Tech = 2130837732;
			
			// aapt resource value: 0x7f020107
			public const int tech2 = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int telescope = 2130837768;
			
			// aapt resource value: 0x7f0200ec
			public const int theme_color = 2130837740;
			
			// aapt resource value: 0x7f0200ee
			public const int theme_color_dark = 2130837742;
			
			// aapt resource value: 0x7f0200e5
			public const int topEditTextBackground = 2130837733;
			
			// aapt resource value: 0x7f020109
			public const int topicAuto = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int topicBusiness = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int topicEntertainment = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int topicFood = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int topicLife = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int topicNews = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int topicPhoto = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int topicScience = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int topicSports = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int topicTech = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int topicTravel = 2130837779;
			
			// aapt resource value: 0x7f0200eb
			public const int transparent_color = 2130837739;
			
			// aapt resource value: 0x7f0200e6
			public const int transparentButton = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int Travel = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int Undetermined = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int video_footer_background = 2130837737;
			
			// aapt resource value: 0x7f020114
			public const int xgiftdefaultbg = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int xico_png = 2130837781;
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f0c00d4
			public const int FlyOutMenu = 2131493076;
			
			// aapt resource value: 0x7f0c010b
			public const int Icon = 2131493131;
			
			// aapt resource value: 0x7f0c010c
			public const int LblAgeDate = 2131493132;
			
			// aapt resource value: 0x7f0c0086
			public const int LinearLayout01 = 2131492998;
			
			// aapt resource value: 0x7f0c0083
			public const int MenuButton = 2131492995;
			
			// aapt resource value: 0x7f0c010d
			public const int StoryImage = 2131493133;
			
			// aapt resource value: 0x7f0c010e
			public const int Subscriptions_TabHost = 2131493134;
			
			// aapt resource value: 0x7f0c010f
			public const int Title = 2131493135;
			
			// aapt resource value: 0x7f0c00da
			public const int action0 = 2131493082;
			
			// aapt resource value: 0x7f0c0110
			public const int action_add = 2131493136;
			
			// aapt resource value: 0x7f0c0069
			public const int action_bar = 2131492969;
			
			// aapt resource value: 0x7f0c0001
			public const int action_bar_activity_content = 2131492865;
			
			// aapt resource value: 0x7f0c0068
			public const int action_bar_container = 2131492968;
			
			// aapt resource value: 0x7f0c0064
			public const int action_bar_root = 2131492964;
			
			// aapt resource value: 0x7f0c0002
			public const int action_bar_spinner = 2131492866;
			
			// aapt resource value: 0x7f0c004d
			public const int action_bar_subtitle = 2131492941;
			
			// aapt resource value: 0x7f0c004c
			public const int action_bar_title = 2131492940;
			
			// aapt resource value: 0x7f0c006a
			public const int action_context_bar = 2131492970;
			
			// aapt resource value: 0x7f0c00de
			public const int action_divider = 2131493086;
			
			// aapt resource value: 0x7f0c0003
			public const int action_menu_divider = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int action_menu_presenter = 2131492868;
			
			// aapt resource value: 0x7f0c0066
			public const int action_mode_bar = 2131492966;
			
			// aapt resource value: 0x7f0c0065
			public const int action_mode_bar_stub = 2131492965;
			
			// aapt resource value: 0x7f0c004e
			public const int action_mode_close_button = 2131492942;
			
			// aapt resource value: 0x7f0c0111
			public const int action_originalsource = 2131493137;
			
			// aapt resource value: 0x7f0c0112
			public const int action_search = 2131493138;
			
			// aapt resource value: 0x7f0c00e6
			public const int activity_bar = 2131493094;
			
			// aapt resource value: 0x7f0c004f
			public const int activity_chooser_view_content = 2131492943;
			
			// aapt resource value: 0x7f0c00e7
			public const int activity_frame = 2131493095;
			
			// aapt resource value: 0x7f0c00ef
			public const int adContainer = 2131493103;
			
			// aapt resource value: 0x7f0c00f0
			public const int adCover = 2131493104;
			
			// aapt resource value: 0x7f0c00f4
			public const int adDescription = 2131493108;
			
			// aapt resource value: 0x7f0c00f1
			public const int adIcon = 2131493105;
			
			// aapt resource value: 0x7f0c00f7
			public const int adProgress = 2131493111;
			
			// aapt resource value: 0x7f0c00f2
			public const int adTitle = 2131493106;
			
			// aapt resource value: 0x7f0c0109
			public const int addUrl = 2131493129;
			
			// aapt resource value: 0x7f0c000f
			public const int adjust_height = 2131492879;
			
			// aapt resource value: 0x7f0c0010
			public const int adjust_width = 2131492880;
			
			// aapt resource value: 0x7f0c0059
			public const int alertTitle = 2131492953;
			
			// aapt resource value: 0x7f0c0014
			public const int alignBounds = 2131492884;
			
			// aapt resource value: 0x7f0c0015
			public const int alignMargins = 2131492885;
			
			// aapt resource value: 0x7f0c002f
			public const int always = 2131492911;
			
			// aapt resource value: 0x7f0c00ae
			public const int articleImage = 2131493038;
			
			// aapt resource value: 0x7f0c0043
			public const int automatic = 2131492931;
			
			// aapt resource value: 0x7f0c0096
			public const int avo_ad_sponsored = 2131493014;
			
			// aapt resource value: 0x7f0c0090
			public const int avo_container = 2131493008;
			
			// aapt resource value: 0x7f0c0094
			public const int avo_cta_button = 2131493012;
			
			// aapt resource value: 0x7f0c0095
			public const int avo_native_description = 2131493013;
			
			// aapt resource value: 0x7f0c0093
			public const int avo_native_headline = 2131493011;
			
			// aapt resource value: 0x7f0c0092
			public const int avo_native_image = 2131493010;
			
			// aapt resource value: 0x7f0c0091
			public const int avo_native_image_wrapper = 2131493009;
			
			// aapt resource value: 0x7f0c00a6
			public const int backButton = 2131493030;
			
			// aapt resource value: 0x7f0c002d
			public const int beginning = 2131492909;
			
			// aapt resource value: 0x7f0c004a
			public const int bold = 2131492938;
			
			// aapt resource value: 0x7f0c0016
			public const int bottom = 2131492886;
			
			// aapt resource value: 0x7f0c003f
			public const int box_count = 2131492927;
			
			// aapt resource value: 0x7f0c00fd
			public const int btnAdd = 2131493117;
			
			// aapt resource value: 0x7f0c008b
			public const int btnAddUrl = 2131493003;
			
			// aapt resource value: 0x7f0c00ed
			public const int btnCreateUser = 2131493101;
			
			// aapt resource value: 0x7f0c0113
			public const int btnDelete = 2131493139;
			
			// aapt resource value: 0x7f0c00cd
			public const int btnLogin = 2131493069;
			
			// aapt resource value: 0x7f0c0114
			public const int btnNext = 2131493140;
			
			// aapt resource value: 0x7f0c0115
			public const int btnOptions = 2131493141;
			
			// aapt resource value: 0x7f0c00a9
			public const int btnSave = 2131493033;
			
			// aapt resource value: 0x7f0c0102
			public const int btnSelectTopics = 2131493122;
			
			// aapt resource value: 0x7f0c00a8
			public const int btnShare = 2131493032;
			
			// aapt resource value: 0x7f0c0116
			public const int btnSignUp = 2131493142;
			
			// aapt resource value: 0x7f0c008e
			public const int btnSubscribe = 2131493006;
			
			// aapt resource value: 0x7f0c0040
			public const int button = 2131492928;
			
			// aapt resource value: 0x7f0c005f
			public const int buttonPanel = 2131492959;
			
			// aapt resource value: 0x7f0c000e
			public const int calligraphy_tag_id = 2131492878;
			
			// aapt resource value: 0x7f0c00db
			public const int cancel_action = 2131493083;
			
			// aapt resource value: 0x7f0c0117
			public const int caption = 2131493143;
			
			// aapt resource value: 0x7f0c0017
			public const int center = 2131492887;
			
			// aapt resource value: 0x7f0c0018
			public const int center_horizontal = 2131492888;
			
			// aapt resource value: 0x7f0c0019
			public const int center_vertical = 2131492889;
			
			// aapt resource value: 0x7f0c0061
			public const int checkbox = 2131492961;
			
			// aapt resource value: 0x7f0c00e0
			public const int chronometer = 2131493088;
			
			// aapt resource value: 0x7f0c001a
			public const int clip_horizontal = 2131492890;
			
			// aapt resource value: 0x7f0c001b
			public const int clip_vertical = 2131492891;
			
			// aapt resource value: 0x7f0c0030
			public const int collapseActionView = 2131492912;
			
			// aapt resource value: 0x7f0c009d
			public const int com_facebook_body_frame = 2131493021;
			
			// aapt resource value: 0x7f0c009f
			public const int com_facebook_button_xout = 2131493023;
			
			// aapt resource value: 0x7f0c009b
			public const int com_facebook_fragment_container = 2131493019;
			
			// aapt resource value: 0x7f0c009c
			public const int com_facebook_login_activity_progress_bar = 2131493020;
			
			// aapt resource value: 0x7f0c00a1
			public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131493025;
			
			// aapt resource value: 0x7f0c00a0
			public const int com_facebook_tooltip_bubble_view_text_body = 2131493024;
			
			// aapt resource value: 0x7f0c009e
			public const int com_facebook_tooltip_bubble_view_top_pointer = 2131493022;
			
			// aapt resource value: 0x7f0c005a
			public const int contentPanel = 2131492954;
			
			// aapt resource value: 0x7f0c0118
			public const int content_layout = 2131493144;
			
			// aapt resource value: 0x7f0c005e
			public const int custom = 2131492958;
			
			// aapt resource value: 0x7f0c005d
			public const int customPanel = 2131492957;
			
			// aapt resource value: 0x7f0c0067
			public const int decor_content_parent = 2131492967;
			
			// aapt resource value: 0x7f0c0052
			public const int default_activity_button = 2131492946;
			
			// aapt resource value: 0x7f0c0034
			public const int dialog = 2131492916;
			
			// aapt resource value: 0x7f0c0027
			public const int disableHome = 2131492903;
			
			// aapt resource value: 0x7f0c0044
			public const int display_always = 2131492932;
			
			// aapt resource value: 0x7f0c0035
			public const int dropdown = 2131492917;
			
			// aapt resource value: 0x7f0c006b
			public const int edit_query = 2131492971;
			
			// aapt resource value: 0x7f0c001c
			public const int end = 2131492892;
			
			// aapt resource value: 0x7f0c00e5
			public const int end_padder = 2131493093;
			
			// aapt resource value: 0x7f0c00b2
			public const int exheader_layout = 2131493042;
			
			// aapt resource value: 0x7f0c0050
			public const int expand_activities_button = 2131492944;
			
			// aapt resource value: 0x7f0c00d5
			public const int expandable = 2131493077;
			
			// aapt resource value: 0x7f0c0060
			public const int expanded_menu = 2131492960;
			
			// aapt resource value: 0x7f0c001d
			public const int fill = 2131492893;
			
			// aapt resource value: 0x7f0c001e
			public const int fill_horizontal = 2131492894;
			
			// aapt resource value: 0x7f0c001f
			public const int fill_vertical = 2131492895;
			
			// aapt resource value: 0x7f0c0082
			public const int frameLayout1 = 2131492994;
			
			// aapt resource value: 0x7f0c00d7
			public const int frameLayout2 = 2131493079;
			
			// aapt resource value: 0x7f0c0048
			public const int fullscreen = 2131492936;
			
			// aapt resource value: 0x7f0c0119
			public const int gradient_bar = 2131493145;
			
			// aapt resource value: 0x7f0c011a
			public const int grdView = 2131493146;
			
			// aapt resource value: 0x7f0c00d9
			public const int gridView1 = 2131493081;
			
			// aapt resource value: 0x7f0c0088
			public const int gridViewReco = 2131493000;
			
			// aapt resource value: 0x7f0c011b
			public const int grid_view = 2131493147;
			
			// aapt resource value: 0x7f0c011c
			public const int gridview = 2131493148;
			
			// aapt resource value: 0x7f0c00a5
			public const int groupName = 2131493029;
			
			// aapt resource value: 0x7f0c011d
			public const int header = 2131493149;
			
			// aapt resource value: 0x7f0c00d1
			public const int headerView = 2131493073;
			
			// aapt resource value: 0x7f0c0005
			public const int home = 2131492869;
			
			// aapt resource value: 0x7f0c0028
			public const int homeAsUp = 2131492904;
			
			// aapt resource value: 0x7f0c0012
			public const int horizontal = 2131492882;
			
			// aapt resource value: 0x7f0c0054
			public const int icon = 2131492948;
			
			// aapt resource value: 0x7f0c0031
			public const int ifRoom = 2131492913;
			
			// aapt resource value: 0x7f0c011e
			public const int iitem_image = 2131493150;
			
			// aapt resource value: 0x7f0c0051
			public const int image = 2131492945;
			
			// aapt resource value: 0x7f0c011f
			public const int imageView = 2131493151;
			
			// aapt resource value: 0x7f0c007a
			public const int imageView1 = 2131492986;
			
			// aapt resource value: 0x7f0c0078
			public const int imageView2 = 2131492984;
			
			// aapt resource value: 0x7f0c00fc
			public const int imgAdded = 2131493116;
			
			// aapt resource value: 0x7f0c00aa
			public const int imgPreview = 2131493034;
			
			// aapt resource value: 0x7f0c0120
			public const int imgSelectTopic = 2131493152;
			
			// aapt resource value: 0x7f0c00f9
			public const int imglogo = 2131493113;
			
			// aapt resource value: 0x7f0c00e4
			public const int info = 2131493092;
			
			// aapt resource value: 0x7f0c0042
			public const int inline = 2131492930;
			
			// aapt resource value: 0x7f0c004b
			public const int italic = 2131492939;
			
			// aapt resource value: 0x7f0c0000
			public const int item_touch_helper_previous_elevation = 2131492864;
			
			// aapt resource value: 0x7f0c0046
			public const int large = 2131492934;
			
			// aapt resource value: 0x7f0c0121
			public const int lblSourceName = 2131493153;
			
			// aapt resource value: 0x7f0c0122
			public const int lblTitle = 2131493154;
			
			// aapt resource value: 0x7f0c0123
			public const int lblTopicName = 2131493155;
			
			// aapt resource value: 0x7f0c0020
			public const int left = 2131492896;
			
			// aapt resource value: 0x7f0c00df
			public const int line1 = 2131493087;
			
			// aapt resource value: 0x7f0c00e2
			public const int line3 = 2131493090;
			
			// aapt resource value: 0x7f0c0079
			public const int linearLayout1 = 2131492985;
			
			// aapt resource value: 0x7f0c007e
			public const int linearLayout2 = 2131492990;
			
			// aapt resource value: 0x7f0c0024
			public const int listMode = 2131492900;
			
			// aapt resource value: 0x7f0c00c3
			public const int list_image = 2131493059;
			
			// aapt resource value: 0x7f0c0053
			public const int list_item = 2131492947;
			
			// aapt resource value: 0x7f0c0080
			public const int loginButton = 2131492992;
			
			// aapt resource value: 0x7f0c00d0
			public const int mainPager = 2131493072;
			
			// aapt resource value: 0x7f0c0049
			public const int margin = 2131492937;
			
			// aapt resource value: 0x7f0c00dd
			public const int media_actions = 2131493085;
			
			// aapt resource value: 0x7f0c0106
			public const int menu_browser = 2131493126;
			
			// aapt resource value: 0x7f0c0107
			public const int menu_copy = 2131493127;
			
			// aapt resource value: 0x7f0c00d3
			public const int menu_frame = 2131493075;
			
			// aapt resource value: 0x7f0c0105
			public const int menu_share = 2131493125;
			
			// aapt resource value: 0x7f0c010a
			public const int menu_unsubscribe = 2131493130;
			
			// aapt resource value: 0x7f0c00d6
			public const int messenger_send_button = 2131493078;
			
			// aapt resource value: 0x7f0c002e
			public const int middle = 2131492910;
			
			// aapt resource value: 0x7f0c0037
			public const int multiply = 2131492919;
			
			// aapt resource value: 0x7f0c0124
			public const int myPlayer = 2131493156;
			
			// aapt resource value: 0x7f0c00f6
			public const int nativeAdCallToAction = 2131493110;
			
			// aapt resource value: 0x7f0c00f3
			public const int nativeAdSocialContext = 2131493107;
			
			// aapt resource value: 0x7f0c00f5
			public const int nativeAdStarRating = 2131493109;
			
			// aapt resource value: 0x7f0c0032
			public const int never = 2131492914;
			
			// aapt resource value: 0x7f0c0045
			public const int never_display = 2131492933;
			
			// aapt resource value: 0x7f0c0125
			public const int news_layout = 2131493157;
			
			// aapt resource value: 0x7f0c00c8
			public const int noImage = 2131493064;
			
			// aapt resource value: 0x7f0c0011
			public const int none = 2131492881;
			
			// aapt resource value: 0x7f0c0025
			public const int normal = 2131492901;
			
			// aapt resource value: 0x7f0c003c
			public const int open_graph = 2131492924;
			
			// aapt resource value: 0x7f0c00af
			public const int overlay = 2131493039;
			
			// aapt resource value: 0x7f0c003d
			public const int page = 2131492925;
			
			// aapt resource value: 0x7f0c00ac
			public const int pager = 2131493036;
			
			// aapt resource value: 0x7f0c0056
			public const int parentPanel = 2131492950;
			
			// aapt resource value: 0x7f0c0126
			public const int previewImage = 2131493158;
			
			// aapt resource value: 0x7f0c0127
			public const int previewImage_alt = 2131493159;
			
			// aapt resource value: 0x7f0c00b3
			public const int profilePic = 2131493043;
			
			// aapt resource value: 0x7f0c0128
			public const int prog_loading = 2131493160;
			
			// aapt resource value: 0x7f0c00ab
			public const int progressBar = 2131493035;
			
			// aapt resource value: 0x7f0c0006
			public const int progress_circular = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int progress_horizontal = 2131492871;
			
			// aapt resource value: 0x7f0c00e8
			public const int psts_tab_title = 2131493096;
			
			// aapt resource value: 0x7f0c00a2
			public const int ptr_content = 2131493026;
			
			// aapt resource value: 0x7f0c00a4
			public const int ptr_progress = 2131493028;
			
			// aapt resource value: 0x7f0c00a3
			public const int ptr_text = 2131493027;
			
			// aapt resource value: 0x7f0c0063
			public const int radio = 2131492963;
			
			// aapt resource value: 0x7f0c00ce
			public const int regProgress = 2131493070;
			
			// aapt resource value: 0x7f0c008c
			public const int relativeLayout1 = 2131493004;
			
			// aapt resource value: 0x7f0c0021
			public const int right = 2131492897;
			
			// aapt resource value: 0x7f0c00ea
			public const int root = 2131493098;
			
			// aapt resource value: 0x7f0c0129
			public const int saveImage = 2131493161;
			
			// aapt resource value: 0x7f0c0038
			public const int screen = 2131492920;
			
			// aapt resource value: 0x7f0c005b
			public const int scrollView = 2131492955;
			
			// aapt resource value: 0x7f0c00b0
			public const int scrollView1 = 2131493040;
			
			// aapt resource value: 0x7f0c0108
			public const int search = 2131493128;
			
			// aapt resource value: 0x7f0c006d
			public const int search_badge = 2131492973;
			
			// aapt resource value: 0x7f0c006c
			public const int search_bar = 2131492972;
			
			// aapt resource value: 0x7f0c006e
			public const int search_button = 2131492974;
			
			// aapt resource value: 0x7f0c0073
			public const int search_close_btn = 2131492979;
			
			// aapt resource value: 0x7f0c006f
			public const int search_edit_frame = 2131492975;
			
			// aapt resource value: 0x7f0c0075
			public const int search_go_btn = 2131492981;
			
			// aapt resource value: 0x7f0c0070
			public const int search_mag_icon = 2131492976;
			
			// aapt resource value: 0x7f0c0071
			public const int search_plate = 2131492977;
			
			// aapt resource value: 0x7f0c0072
			public const int search_src_text = 2131492978;
			
			// aapt resource value: 0x7f0c0076
			public const int search_voice_btn = 2131492982;
			
			// aapt resource value: 0x7f0c012a
			public const int secondPB = 2131493162;
			
			// aapt resource value: 0x7f0c0077
			public const int select_dialog_listview = 2131492983;
			
			// aapt resource value: 0x7f0c000d
			public const int selected_view = 2131492877;
			
			// aapt resource value: 0x7f0c00ca
			public const int separator = 2131493066;
			
			// aapt resource value: 0x7f0c012b
			public const int settingsFrame = 2131493163;
			
			// aapt resource value: 0x7f0c012c
			public const int shareImage = 2131493164;
			
			// aapt resource value: 0x7f0c0062
			public const int shortcut = 2131492962;
			
			// aapt resource value: 0x7f0c0029
			public const int showCustom = 2131492905;
			
			// aapt resource value: 0x7f0c002a
			public const int showHome = 2131492906;
			
			// aapt resource value: 0x7f0c002b
			public const int showTitle = 2131492907;
			
			// aapt resource value: 0x7f0c0081
			public const int skipButton = 2131492993;
			
			// aapt resource value: 0x7f0c00ee
			public const int slidingmenumain = 2131493102;
			
			// aapt resource value: 0x7f0c0047
			public const int small = 2131492935;
			
			// aapt resource value: 0x7f0c00e9
			public const int snackBar = 2131493097;
			
			// aapt resource value: 0x7f0c000a
			public const int snackButton = 2131492874;
			
			// aapt resource value: 0x7f0c000b
			public const int snackContainer = 2131492875;
			
			// aapt resource value: 0x7f0c000c
			public const int snackMessage = 2131492876;
			
			// aapt resource value: 0x7f0c00c6
			public const int source = 2131493062;
			
			// aapt resource value: 0x7f0c00c4
			public const int source_layout = 2131493060;
			
			// aapt resource value: 0x7f0c0008
			public const int split_action_bar = 2131492872;
			
			// aapt resource value: 0x7f0c0039
			public const int src_atop = 2131492921;
			
			// aapt resource value: 0x7f0c003a
			public const int src_in = 2131492922;
			
			// aapt resource value: 0x7f0c003b
			public const int src_over = 2131492923;
			
			// aapt resource value: 0x7f0c0041
			public const int standard = 2131492929;
			
			// aapt resource value: 0x7f0c0022
			public const int start = 2131492898;
			
			// aapt resource value: 0x7f0c008f
			public const int status = 2131493007;
			
			// aapt resource value: 0x7f0c00dc
			public const int status_bar_latest_event_content = 2131493084;
			
			// aapt resource value: 0x7f0c00fe
			public const int subImage = 2131493118;
			
			// aapt resource value: 0x7f0c0097
			public const int subLogo = 2131493015;
			
			// aapt resource value: 0x7f0c0098
			public const int subName = 2131493016;
			
			// aapt resource value: 0x7f0c00ff
			public const int subOptionsButton = 2131493119;
			
			// aapt resource value: 0x7f0c012d
			public const int sub_group_textview = 2131493165;
			
			// aapt resource value: 0x7f0c00c5
			public const int sub_image = 2131493061;
			
			// aapt resource value: 0x7f0c012e
			public const int sub_item_imageview = 2131493166;
			
			// aapt resource value: 0x7f0c012f
			public const int sub_item_textview = 2131493167;
			
			// aapt resource value: 0x7f0c0074
			public const int submit_area = 2131492980;
			
			// aapt resource value: 0x7f0c0100
			public const int subsGrid = 2131493120;
			
			// aapt resource value: 0x7f0c00c9
			public const int subtitle = 2131493065;
			
			// aapt resource value: 0x7f0c00d8
			public const int swipeRefresh = 2131493080;
			
			// aapt resource value: 0x7f0c0130
			public const int swipe_container = 2131493168;
			
			// aapt resource value: 0x7f0c0131
			public const int swipe_refresh_layout = 2131493169;
			
			// aapt resource value: 0x7f0c0026
			public const int tabMode = 2131492902;
			
			// aapt resource value: 0x7f0c0132
			public const int tab_header = 2131493170;
			
			// aapt resource value: 0x7f0c0085
			public const int tabhost = 2131492997;
			
			// aapt resource value: 0x7f0c00f8
			public const int tableLayout1 = 2131493112;
			
			// aapt resource value: 0x7f0c00d2
			public const int tabs = 2131493074;
			
			// aapt resource value: 0x7f0c00bf
			public const int tbAddSub = 2131493055;
			
			// aapt resource value: 0x7f0c00b7
			public const int tbAllNews = 2131493047;
			
			// aapt resource value: 0x7f0c00c1
			public const int tbSettings = 2131493057;
			
			// aapt resource value: 0x7f0c00bd
			public const int tbSources = 2131493053;
			
			// aapt resource value: 0x7f0c0084
			public const int tbTitle = 2131492996;
			
			// aapt resource value: 0x7f0c00bb
			public const int tbTopics = 2131493051;
			
			// aapt resource value: 0x7f0c00b9
			public const int tbVideos = 2131493049;
			
			// aapt resource value: 0x7f0c00e3
			public const int text = 2131493091;
			
			// aapt resource value: 0x7f0c00e1
			public const int text2 = 2131493089;
			
			// aapt resource value: 0x7f0c005c
			public const int textSpacerNoButtons = 2131492956;
			
			// aapt resource value: 0x7f0c007c
			public const int textView1 = 2131492988;
			
			// aapt resource value: 0x7f0c007f
			public const int textView2 = 2131492991;
			
			// aapt resource value: 0x7f0c00c2
			public const int thumbnail = 2131493058;
			
			// aapt resource value: 0x7f0c00c7
			public const int time = 2131493063;
			
			// aapt resource value: 0x7f0c0055
			public const int title = 2131492949;
			
			// aapt resource value: 0x7f0c0058
			public const int title_template = 2131492952;
			
			// aapt resource value: 0x7f0c0087
			public const int toolbar = 2131492999;
			
			// aapt resource value: 0x7f0c0133
			public const int tools = 2131493171;
			
			// aapt resource value: 0x7f0c0023
			public const int top = 2131492899;
			
			// aapt resource value: 0x7f0c0057
			public const int topPanel = 2131492951;
			
			// aapt resource value: 0x7f0c0099
			public const int topicImage = 2131493017;
			
			// aapt resource value: 0x7f0c009a
			public const int topicName = 2131493018;
			
			// aapt resource value: 0x7f0c0103
			public const int topicsGridView = 2131493123;
			
			// aapt resource value: 0x7f0c007b
			public const int tvBuildNumber = 2131492987;
			
			// aapt resource value: 0x7f0c007d
			public const int tvContact = 2131492989;
			
			// aapt resource value: 0x7f0c00b1
			public const int tvHtml = 2131493041;
			
			// aapt resource value: 0x7f0c00cf
			public const int tvSignUp = 2131493071;
			
			// aapt resource value: 0x7f0c0134
			public const int tvStatus = 2131493172;
			
			// aapt resource value: 0x7f0c00a7
			public const int tvTitle = 2131493031;
			
			// aapt resource value: 0x7f0c00b5
			public const int txtAccountDesc = 2131493045;
			
			// aapt resource value: 0x7f0c00fb
			public const int txtDesc = 2131493115;
			
			// aapt resource value: 0x7f0c0135
			public const int txtDescription = 2131493173;
			
			// aapt resource value: 0x7f0c00eb
			public const int txtEmail = 2131493099;
			
			// aapt resource value: 0x7f0c00fa
			public const int txtName = 2131493114;
			
			// aapt resource value: 0x7f0c00cc
			public const int txtPassword = 2131493068;
			
			// aapt resource value: 0x7f0c00ec
			public const int txtRepeatPassword = 2131493100;
			
			// aapt resource value: 0x7f0c0089
			public const int txtSearchSubs = 2131493001;
			
			// aapt resource value: 0x7f0c008a
			public const int txtSubUrl = 2131493002;
			
			// aapt resource value: 0x7f0c0136
			public const int txtTitle = 2131493174;
			
			// aapt resource value: 0x7f0c0101
			public const int txtTopic = 2131493121;
			
			// aapt resource value: 0x7f0c008d
			public const int txtUrl = 2131493005;
			
			// aapt resource value: 0x7f0c00b4
			public const int txtUsername = 2131493044;
			
			// aapt resource value: 0x7f0c003e
			public const int unknown = 2131492926;
			
			// aapt resource value: 0x7f0c0009
			public const int up = 2131492873;
			
			// aapt resource value: 0x7f0c002c
			public const int useLogo = 2131492908;
			
			// aapt resource value: 0x7f0c0013
			public const int vertical = 2131492883;
			
			// aapt resource value: 0x7f0c00cb
			public const int view1 = 2131493067;
			
			// aapt resource value: 0x7f0c00be
			public const int viewAddSubs = 2131493054;
			
			// aapt resource value: 0x7f0c00b6
			public const int viewNews = 2131493046;
			
			// aapt resource value: 0x7f0c00c0
			public const int viewSettings = 2131493056;
			
			// aapt resource value: 0x7f0c00bc
			public const int viewSources = 2131493052;
			
			// aapt resource value: 0x7f0c00ba
			public const int viewTopics = 2131493050;
			
			// aapt resource value: 0x7f0c00b8
			public const int viewVideos = 2131493048;
			
			// aapt resource value: 0x7f0c0137
			public const int viewpager = 2131493175;
			
			// aapt resource value: 0x7f0c00ad
			public const int webView1 = 2131493037;
			
			// aapt resource value: 0x7f0c0138
			public const int web_view = 2131493176;
			
			// aapt resource value: 0x7f0c0033
			public const int withText = 2131492915;
			
			// aapt resource value: 0x7f0c0036
			public const int wrap_content = 2131492918;
			
			// aapt resource value: 0x7f0c0104
			public const int youtube_view = 2131493124;
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f090002
			public const int abc_config_activityDefaultDur = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int abc_config_activityShortDur = 2131296259;
			
			// aapt resource value: 0x7f090001
			public const int abc_max_action_buttons = 2131296257;
			
			// aapt resource value: 0x7f090004
			public const int cancel_button_image_alpha = 2131296260;
			
			// aapt resource value: 0x7f09000d
			public const int fragmentWidthPercentage = 2131296269;
			
			// aapt resource value: 0x7f090000
			public const int google_play_services_version = 2131296256;
			
			// aapt resource value: 0x7f09000e
			public const int html_body_width = 2131296270;
			
			// aapt resource value: 0x7f090007
			public const int items_per_row = 2131296263;
			
			// aapt resource value: 0x7f09000c
			public const int max_column_span = 2131296268;
			
			// aapt resource value: 0x7f09000f
			public const int news_item_width = 2131296271;
			
			// aapt resource value: 0x7f090006
			public const int num_cols = 2131296262;
			
			// aapt resource value: 0x7f090010
			public const int num_columns = 2131296272;
			
			// aapt resource value: 0x7f090011
			public const int number_columns_list_view = 2131296273;
			
			// aapt resource value: 0x7f090005
			public const int status_bar_notification_info_maxnum = 2131296261;
			
			// aapt resource value: 0x7f090009
			public const int subs_per_row = 2131296265;
			
			// aapt resource value: 0x7f09000a
			public const int topics_per_row = 2131296266;
			
			// aapt resource value: 0x7f090008
			public const int videos_per_row = 2131296264;
			
			// aapt resource value: 0x7f09000b
			public const int web_content_width = 2131296267;
			
			// aapt resource value: 0x7f090012
			public const int width_ratio = 2131296274;
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int abc_dialog_title_material = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int abc_expanded_menu_layout = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int abc_list_menu_item_checkbox = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_icon = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_layout = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_radio = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int abc_popup_menu_item_layout = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int abc_screen_content_include = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int abc_screen_simple = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int abc_screen_simple_overlay_action_mode = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int abc_screen_toolbar = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int abc_select_dialog_material = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int abc_simple_dropdown_hint = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int About = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int account_layout = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int actionBar_layout = 2130903067;
			
			// aapt resource value: 0x7f030061
			public const int Activity_News = 2130903137;
			
			// aapt resource value: 0x7f030062
			public const int Activity_NewsItem = 2130903138;
			
			// aapt resource value: 0x7f03001c
			public const int add_sub_layout = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int add_subs_recommended = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int add_subs_search = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int add_subs_url = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int add_url = 2130903072;
			
			// aapt resource value: 0x7f030063
			public const int AddSubBySearchLayout = 2130903139;
			
			// aapt resource value: 0x7f030064
			public const int AddSubByUrlLayout = 2130903140;
			
			// aapt resource value: 0x7f030065
			public const int AddSubscriptionsLayout = 2130903141;
			
			// aapt resource value: 0x7f030066
			public const int AddUrlFragment = 2130903142;
			
			// aapt resource value: 0x7f030067
			public const int ArticleView = 2130903143;
			
			// aapt resource value: 0x7f030021
			public const int avo_ad_layout = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int child_subs_layout = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int choose_topic_layout = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int com_facebook_activity_layout = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int com_facebook_login_fragment = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int com_facebook_tooltip_bubble = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int customised_header = 2130903079;
			
			// aapt resource value: 0x7f030068
			public const int fragment_videos = 2130903144;
			
			// aapt resource value: 0x7f030069
			public const int grid_header = 2130903145;
			
			// aapt resource value: 0x7f03006a
			public const int grid_item_src = 2130903146;
			
			// aapt resource value: 0x7f03006b
			public const int grid_src = 2130903147;
			
			// aapt resource value: 0x7f03006c
			public const int grid_subscribed_src = 2130903148;
			
			// aapt resource value: 0x7f030028
			public const int group_subs_layout = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int image_preview = 2130903081;
			
			// aapt resource value: 0x7f03006d
			public const int ImagePreviewLayout = 2130903149;
			
			// aapt resource value: 0x7f03002a
			public const int item_detail_pager = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int ItemDetail = 2130903083;
			
			// aapt resource value: 0x7f03006e
			public const int ItemDetailFragment = 2130903150;
			
			// aapt resource value: 0x7f03002c
			public const int ItemDetailTest = 2130903084;
			
			// aapt resource value: 0x7f03006f
			public const int LayoutItemAllTopic = 2130903151;
			
			// aapt resource value: 0x7f030070
			public const int LayoutItemAllVideos = 2130903152;
			
			// aapt resource value: 0x7f03002d
			public const int left_pane = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int list_row = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int list_row_big = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int list_row_noImage = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int list_row_video = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int loading_footer = 2130903090;
			
			// aapt resource value: 0x7f030033
			public const int Login = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int Main = 2130903092;
			
			// aapt resource value: 0x7f030035
			public const int menu_frame = 2130903093;
			
			// aapt resource value: 0x7f030036
			public const int menulayout = 2130903094;
			
			// aapt resource value: 0x7f030037
			public const int messenger_button_send_blue_large = 2130903095;
			
			// aapt resource value: 0x7f030038
			public const int messenger_button_send_blue_round = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int messenger_button_send_blue_small = 2130903097;
			
			// aapt resource value: 0x7f03003a
			public const int messenger_button_send_white_large = 2130903098;
			
			// aapt resource value: 0x7f03003b
			public const int messenger_button_send_white_round = 2130903099;
			
			// aapt resource value: 0x7f03003c
			public const int messenger_button_send_white_small = 2130903100;
			
			// aapt resource value: 0x7f03003d
			public const int news_activity_tabbed = 2130903101;
			
			// aapt resource value: 0x7f03003e
			public const int news_layout = 2130903102;
			
			// aapt resource value: 0x7f03003f
			public const int newsDetail = 2130903103;
			
			// aapt resource value: 0x7f030071
			public const int NewsFragment = 2130903153;
			
			// aapt resource value: 0x7f030040
			public const int notification_media_action = 2130903104;
			
			// aapt resource value: 0x7f030041
			public const int notification_media_cancel_action = 2130903105;
			
			// aapt resource value: 0x7f030042
			public const int notification_template_big_media = 2130903106;
			
			// aapt resource value: 0x7f030043
			public const int notification_template_big_media_narrow = 2130903107;
			
			// aapt resource value: 0x7f030044
			public const int notification_template_lines = 2130903108;
			
			// aapt resource value: 0x7f030045
			public const int notification_template_media = 2130903109;
			
			// aapt resource value: 0x7f030046
			public const int notification_template_part_chronometer = 2130903110;
			
			// aapt resource value: 0x7f030047
			public const int notification_template_part_time = 2130903111;
			
			// aapt resource value: 0x7f030048
			public const int preference_switch_layout = 2130903112;
			
			// aapt resource value: 0x7f030049
			public const int progress = 2130903113;
			
			// aapt resource value: 0x7f03004a
			public const int psts_tab = 2130903114;
			
			// aapt resource value: 0x7f03004b
			public const int sb__snack = 2130903115;
			
			// aapt resource value: 0x7f03004c
			public const int sb__snack_container = 2130903116;
			
			// aapt resource value: 0x7f03004d
			public const int select_dialog_item_material = 2130903117;
			
			// aapt resource value: 0x7f03004e
			public const int select_dialog_multichoice_material = 2130903118;
			
			// aapt resource value: 0x7f03004f
			public const int select_dialog_singlechoice_material = 2130903119;
			
			// aapt resource value: 0x7f030072
			public const int select_topic_layout = 2130903154;
			
			// aapt resource value: 0x7f030050
			public const int settings_layout = 2130903120;
			
			// aapt resource value: 0x7f030051
			public const int signup = 2130903121;
			
			// aapt resource value: 0x7f030052
			public const int slidingmenumain = 2130903122;
			
			// aapt resource value: 0x7f030053
			public const int square_ad = 2130903123;
			
			// aapt resource value: 0x7f030073
			public const int stream_item_ad = 2130903155;
			
			// aapt resource value: 0x7f030074
			public const int stream_item_bottom = 2130903156;
			
			// aapt resource value: 0x7f030075
			public const int stream_item_text = 2130903157;
			
			// aapt resource value: 0x7f030076
			public const int stream_item_top = 2130903158;
			
			// aapt resource value: 0x7f030077
			public const int sub_child_item = 2130903159;
			
			// aapt resource value: 0x7f030078
			public const int sub_group_item = 2130903160;
			
			// aapt resource value: 0x7f030054
			public const int sub_item = 2130903124;
			
			// aapt resource value: 0x7f030055
			public const int sub_item_toAdd = 2130903125;
			
			// aapt resource value: 0x7f030056
			public const int subs_grid_item = 2130903126;
			
			// aapt resource value: 0x7f030057
			public const int subs_grid_layout = 2130903127;
			
			// aapt resource value: 0x7f030058
			public const int subs_topic_header = 2130903128;
			
			// aapt resource value: 0x7f030059
			public const int subs_topics_layout = 2130903129;
			
			// aapt resource value: 0x7f030079
			public const int SubsTabHost = 2130903161;
			
			// aapt resource value: 0x7f03005a
			public const int support_simple_spinner_dropdown_item = 2130903130;
			
			// aapt resource value: 0x7f03005b
			public const int switch_Layout = 2130903131;
			
			// aapt resource value: 0x7f03005c
			public const int topic_layout = 2130903132;
			
			// aapt resource value: 0x7f03007a
			public const int topics = 2130903162;
			
			// aapt resource value: 0x7f03005d
			public const int topics_layout = 2130903133;
			
			// aapt resource value: 0x7f03007b
			public const int videolayout = 2130903163;
			
			// aapt resource value: 0x7f03005e
			public const int videoPlayer = 2130903134;
			
			// aapt resource value: 0x7f03005f
			public const int videos_layout = 2130903135;
			
			// aapt resource value: 0x7f03007c
			public const int WebBrowserLayout = 2130903164;
			
			// aapt resource value: 0x7f030060
			public const int webview_layout = 2130903136;
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0f0000
			public const int actions_menu = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int home_actions = 2131689473;
			
			// aapt resource value: 0x7f0f0003
			public const int loginMenu = 2131689475;
			
			// aapt resource value: 0x7f0f0004
			public const int main = 2131689476;
			
			// aapt resource value: 0x7f0f0005
			public const int newsitem_menu = 2131689477;
			
			// aapt resource value: 0x7f0f0006
			public const int popup = 2131689478;
			
			// aapt resource value: 0x7f0f0007
			public const int settings = 2131689479;
			
			// aapt resource value: 0x7f0f0002
			public const int sub_options_menu = 2131689474;
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f060002
			public const int DefaultSubs = 2131099650;
			
			// aapt resource value: 0x7f060000
			public const int gtm_analytics = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int subscriptions = 2131099649;
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f0a0158
			public const int AppCompatAlertDialogStyle = 2131362136;
			
			// aapt resource value: 0x7f0a0159
			public const int AppTheme = 2131362137;
			
			// aapt resource value: 0x7f0a015a
			public const int DarkDialog = 2131362138;
			
			// aapt resource value: 0x7f0a015b
			public const int MyAlertDialogStyles = 2131362139;
			
			// aapt resource value: 0x7f0a015c
			public const int dialog = 2131362140;
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010024,0x7f010026,0x7f010027,0x7f010028,0x7f010029,0x7f01002a,0x7f01002b,0x7f01002c,0x7f01002d,0x7f01002e,0x7f01002f,0x7f010030,0x7f010031,0x7f010032,0x7f010033,0x7f010034,0x7f010035,0x7f010036,0x7f010037,0x7f010038,0x7f010039,0x7f01003a,0x7f01003b,0x7f01003c,0x7f01003d,0x7f01003e,0x7f0100a0 }
			public static int[] ActionBar = new int[] {
				2130772004,
				2130772006,
				2130772007,
				2130772008,
				2130772009,
				2130772010,
				2130772011,
				2130772012,
				2130772013,
				2130772014,
				2130772015,
				2130772016,
				2130772017,
				2130772018,
				2130772019,
				2130772020,
				2130772021,
				2130772022,
				2130772023,
				2130772024,
				2130772025,
				2130772026,
				2130772027,
				2130772028,
				2130772029,
				2130772030,
				2130772128};
			
			// aapt resource value: { 0x010100b3 }
			public static int[] ActionBarLayout = new int[] {
				16842931};
			
			// aapt resource value: { 0x0101013f }
			public static int[] ActionMenuItemView = new int[] {
				16843071};
			
			// aapt resource value: {  }
			public static int[] ActionMenuView = new int[0];
			
			// aapt resource value: { 0x7f010024,0x7f01002a,0x7f01002b,0x7f01002f,0x7f010031,0x7f01003f }
			public static int[] ActionMode = new int[] {
				2130772004,
				2130772010,
				2130772011,
				2130772015,
				2130772017,
				2130772031};
			
			// aapt resource value: { 0x7f010040,0x7f010041 }
			public static int[] ActivityChooserView = new int[] {
				2130772032,
				2130772033};
			
			// aapt resource value: { 0x010100f2,0x7f010042,0x7f010043,0x7f010044,0x7f010045,0x7f010046 }
			public static int[] AlertDialog = new int[] {
				16842994,
				2130772034,
				2130772035,
				2130772036,
				2130772037,
				2130772038};
			
			// aapt resource value: { 0x01010034,0x7f010047 }
			public static int[] AppCompatTextView = new int[] {
				16842804,
				2130772039};
			
			// aapt resource value: { 0x7f010048,0x7f010049,0x7f01004a,0x7f01004b,0x7f01004c,0x7f01004d,0x7f01004e,0x7f01004f }
			public static int[] DrawerArrowToggle = new int[] {
				2130772040,
				2130772041,
				2130772042,
				2130772043,
				2130772044,
				2130772045,
				2130772046,
				2130772047};
			
			// aapt resource value: { 0x010100af,0x010100c4,0x01010126,0x01010127,0x01010128,0x7f01002e,0x7f010050,0x7f010051,0x7f010052 }
			public static int[] LinearLayoutCompat = new int[] {
				16842927,
				16842948,
				16843046,
				16843047,
				16843048,
				2130772014,
				2130772048,
				2130772049,
				2130772050};
			
			// aapt resource value: { 0x010100b3,0x010100f4,0x010100f5,0x01010181 }
			public static int[] LinearLayoutCompat_Layout = new int[] {
				16842931,
				16842996,
				16842997,
				16843137};
			
			// aapt resource value: { 0x010102ac,0x010102ad }
			public static int[] ListPopupWindow = new int[] {
				16843436,
				16843437};
			
			// aapt resource value: { 0x0101000e,0x010100d0,0x01010194,0x010101de,0x010101df,0x010101e0 }
			public static int[] MenuGroup = new int[] {
				16842766,
				16842960,
				16843156,
				16843230,
				16843231,
				16843232};
			
			// aapt resource value: { 0x01010002,0x0101000e,0x010100d0,0x01010106,0x01010194,0x010101de,0x010101df,0x010101e1,0x010101e2,0x010101e3,0x010101e4,0x010101e5,0x0101026f,0x7f010053,0x7f010054,0x7f010055,0x7f010056 }
			public static int[] MenuItem = new int[] {
				16842754,
				16842766,
				16842960,
				16843014,
				16843156,
				16843230,
				16843231,
				16843233,
				16843234,
				16843235,
				16843236,
				16843237,
				16843375,
				2130772051,
				2130772052,
				2130772053,
				2130772054};
			
			// aapt resource value: { 0x010100ae,0x0101012c,0x0101012d,0x0101012e,0x0101012f,0x01010130,0x01010131,0x7f010057 }
			public static int[] MenuView = new int[] {
				16842926,
				16843052,
				16843053,
				16843054,
				16843055,
				16843056,
				16843057,
				2130772055};
			
			// aapt resource value: { 0x7f010106,0x7f010107,0x7f010108,0x7f010109,0x7f01010a,0x7f01010b,0x7f01010c,0x7f01010d,0x7f01010e,0x7f01010f,0x7f010110,0x7f010111,0x7f010112,0x7f010113,0x7f010114,0x7f010115,0x7f010116 }
			public static int[] PagerSlidingTabStrip = new int[] {
				2130772230,
				2130772231,
				2130772232,
				2130772233,
				2130772234,
				2130772235,
				2130772236,
				2130772237,
				2130772238,
				2130772239,
				2130772240,
				2130772241,
				2130772242,
				2130772243,
				2130772244,
				2130772245,
				2130772246};
			
			// aapt resource value: { 0x01010176,0x7f010058 }
			public static int[] PopupWindow = new int[] {
				16843126,
				2130772056};
			
			// aapt resource value: { 0x7f010059 }
			public static int[] PopupWindowBackgroundState = new int[] {
				2130772057};
			
			// aapt resource value: { 0x010100c4,0x7f010006,0x7f010007,0x7f010008,0x7f010009 }
			public static int[] RecyclerView = new int[] {
				16842948,
				2130771974,
				2130771975,
				2130771976,
				2130771977};
			
			// aapt resource value: { 0x010100da,0x0101011f,0x01010220,0x01010264,0x7f01005a,0x7f01005b,0x7f01005c,0x7f01005d,0x7f01005e,0x7f01005f,0x7f010060,0x7f010061,0x7f010062,0x7f010063,0x7f010064,0x7f010065,0x7f010066 }
			public static int[] SearchView = new int[] {
				16842970,
				16843039,
				16843296,
				16843364,
				2130772058,
				2130772059,
				2130772060,
				2130772061,
				2130772062,
				2130772063,
				2130772064,
				2130772065,
				2130772066,
				2130772067,
				2130772068,
				2130772069,
				2130772070};
			
			// aapt resource value: { 0x7f0100f8,0x7f0100f9,0x7f0100fa,0x7f0100fb,0x7f0100fc,0x7f0100fd,0x7f0100fe,0x7f0100ff,0x7f010100,0x7f010101,0x7f010102,0x7f010103,0x7f010104,0x7f010105 }
			public static int[] SlidingMenu = new int[] {
				2130772216,
				2130772217,
				2130772218,
				2130772219,
				2130772220,
				2130772221,
				2130772222,
				2130772223,
				2130772224,
				2130772225,
				2130772226,
				2130772227,
				2130772228,
				2130772229};
			
			// aapt resource value: { 0x010100af,0x010100d4,0x01010175,0x01010176,0x01010262,0x010102ac,0x010102ad,0x7f010067,0x7f010068,0x7f010069,0x7f01006a }
			public static int[] Spinner = new int[] {
				16842927,
				16842964,
				16843125,
				16843126,
				16843362,
				16843436,
				16843437,
				2130772071,
				2130772072,
				2130772073,
				2130772074};
			
			// aapt resource value: { 0x01010124,0x01010125,0x01010142,0x7f01006b,0x7f01006c,0x7f01006d,0x7f01006e,0x7f01006f,0x7f010070,0x7f010071 }
			public static int[] SwitchCompat = new int[] {
				16843044,
				16843045,
				16843074,
				2130772075,
				2130772076,
				2130772077,
				2130772078,
				2130772079,
				2130772080,
				2130772081};
			
			// aapt resource value: { 0x01010095,0x01010096,0x01010097,0x01010098,0x7f010047 }
			public static int[] TextAppearance = new int[] {
				16842901,
				16842902,
				16842903,
				16842904,
				2130772039};
			
			// aapt resource value: { 0x01010057,0x010100ae,0x7f010072,0x7f010073,0x7f010074,0x7f010075,0x7f010076,0x7f010077,0x7f010078,0x7f010079,0x7f01007a,0x7f01007b,0x7f01007c,0x7f01007d,0x7f01007e,0x7f01007f,0x7f010080,0x7f010081,0x7f010082,0x7f010083,0x7f010084,0x7f010085,0x7f010086,0x7f010087,0x7f010088,0x7f010089,0x7f01008a,0x7f01008b,0x7f01008c,0x7f01008d,0x7f01008e,0x7f01008f,0x7f010090,0x7f010091,0x7f010092,0x7f010093,0x7f010094,0x7f010095,0x7f010096,0x7f010097,0x7f010098,0x7f010099,0x7f01009a,0x7f01009b,0x7f01009c,0x7f01009d,0x7f01009e,0x7f01009f,0x7f0100a0,0x7f0100a1,0x7f0100a2,0x7f0100a3,0x7f0100a4,0x7f0100a5,0x7f0100a6,0x7f0100a7,0x7f0100a8,0x7f0100a9,0x7f0100aa,0x7f0100ab,0x7f0100ac,0x7f0100ad,0x7f0100ae,0x7f0100af,0x7f0100b0,0x7f0100b1,0x7f0100b2,0x7f0100b3,0x7f0100b4,0x7f0100b5,0x7f0100b6,0x7f0100b7,0x7f0100b8,0x7f0100b9,0x7f0100ba,0x7f0100bb,0x7f0100bc,0x7f0100bd,0x7f0100be,0x7f0100bf,0x7f0100c0,0x7f0100c1,0x7f0100c2,0x7f0100c3,0x7f0100c4,0x7f0100c5,0x7f0100c6,0x7f0100c7,0x7f0100c8,0x7f0100c9,0x7f0100ca,0x7f0100cb,0x7f0100cc,0x7f0100cd,0x7f0100ce,0x7f0100cf,0x7f0100d0,0x7f0100d1,0x7f0100d2,0x7f0100d3,0x7f0100d4,0x7f0100d5,0x7f0100d6,0x7f0100d7,0x7f0100d8,0x7f0100d9,0x7f0100da }
			public static int[] Theme = new int[] {
				16842839,
				16842926,
				2130772082,
				2130772083,
				2130772084,
				2130772085,
				2130772086,
				2130772087,
				2130772088,
				2130772089,
				2130772090,
				2130772091,
				2130772092,
				2130772093,
				2130772094,
				2130772095,
				2130772096,
				2130772097,
				2130772098,
				2130772099,
				2130772100,
				2130772101,
				2130772102,
				2130772103,
				2130772104,
				2130772105,
				2130772106,
				2130772107,
				2130772108,
				2130772109,
				2130772110,
				2130772111,
				2130772112,
				2130772113,
				2130772114,
				2130772115,
				2130772116,
				2130772117,
				2130772118,
				2130772119,
				2130772120,
				2130772121,
				2130772122,
				2130772123,
				2130772124,
				2130772125,
				2130772126,
				2130772127,
				2130772128,
				2130772129,
				2130772130,
				2130772131,
				2130772132,
				2130772133,
				2130772134,
				2130772135,
				2130772136,
				2130772137,
				2130772138,
				2130772139,
				2130772140,
				2130772141,
				2130772142,
				2130772143,
				2130772144,
				2130772145,
				2130772146,
				2130772147,
				2130772148,
				2130772149,
				2130772150,
				2130772151,
				2130772152,
				2130772153,
				2130772154,
				2130772155,
				2130772156,
				2130772157,
				2130772158,
				2130772159,
				2130772160,
				2130772161,
				2130772162,
				2130772163,
				2130772164,
				2130772165,
				2130772166,
				2130772167,
				2130772168,
				2130772169,
				2130772170,
				2130772171,
				2130772172,
				2130772173,
				2130772174,
				2130772175,
				2130772176,
				2130772177,
				2130772178,
				2130772179,
				2130772180,
				2130772181,
				2130772182,
				2130772183,
				2130772184,
				2130772185,
				2130772186};
			
			// aapt resource value: { 0x010100af,0x01010140,0x7f010026,0x7f010029,0x7f010039,0x7f01003a,0x7f01003b,0x7f01003c,0x7f01003e,0x7f0100db,0x7f0100dc,0x7f0100dd,0x7f0100de,0x7f0100df,0x7f0100e0,0x7f0100e1,0x7f0100e2,0x7f0100e3,0x7f0100e4,0x7f0100e5,0x7f0100e6 }
			public static int[] Toolbar = new int[] {
				16842927,
				16843072,
				2130772006,
				2130772009,
				2130772025,
				2130772026,
				2130772027,
				2130772028,
				2130772030,
				2130772187,
				2130772188,
				2130772189,
				2130772190,
				2130772191,
				2130772192,
				2130772193,
				2130772194,
				2130772195,
				2130772196,
				2130772197,
				2130772198};
			
			// aapt resource value: { 0x01010000,0x010100da,0x7f0100e7,0x7f0100e8,0x7f0100e9,0x7f0100ea,0x7f0100eb }
			public static int[] View = new int[] {
				16842752,
				16842970,
				2130772199,
				2130772200,
				2130772201,
				2130772202,
				2130772203};
			
			// aapt resource value: { 0x010100d0,0x010100f2,0x010100f3 }
			public static int[] ViewStubCompat = new int[] {
				16842960,
				16842994,
				16842995};
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
