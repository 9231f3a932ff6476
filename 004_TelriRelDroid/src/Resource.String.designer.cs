#pragma warning disable 1591

namespace TelriRel.Droid {
	
	
	public partial class Resource {
		
		public class String {
			
			// aapt resource value: 0x7f110002
			public const int abc_action_bar_home_description = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int abc_action_bar_up_description = 2131820547;
			
			// aapt resource value: 0x7f110004
			public const int abc_action_menu_overflow_description = 2131820548;
			
			// aapt resource value: 0x7f110005
			public const int abc_action_mode_done = 2131820549;
			
			// aapt resource value: 0x7f110006
			public const int abc_activity_chooser_view_see_all = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int abc_activitychooserview_choose_application = 2131820551;
			
			// aapt resource value: 0x7f110008
			public const int abc_capital_off = 2131820552;
			
			// aapt resource value: 0x7f110009
			public const int abc_capital_on = 2131820553;
			
			// aapt resource value: 0x7f11000a
			public const int abc_font_family_body_1_material = 2131820554;
			
			// aapt resource value: 0x7f11000b
			public const int abc_font_family_body_2_material = 2131820555;
			
			// aapt resource value: 0x7f11000c
			public const int abc_font_family_button_material = 2131820556;
			
			// aapt resource value: 0x7f11000d
			public const int abc_font_family_caption_material = 2131820557;
			
			// aapt resource value: 0x7f11000e
			public const int abc_font_family_display_1_material = 2131820558;
			
			// aapt resource value: 0x7f11000f
			public const int abc_font_family_display_2_material = 2131820559;
			
			// aapt resource value: 0x7f110010
			public const int abc_font_family_display_3_material = 2131820560;
			
			// aapt resource value: 0x7f110011
			public const int abc_font_family_display_4_material = 2131820561;
			
			// aapt resource value: 0x7f110012
			public const int abc_font_family_headline_material = 2131820562;
			
			// aapt resource value: 0x7f110013
			public const int abc_font_family_menu_material = 2131820563;
			
			// aapt resource value: 0x7f110014
			public const int abc_font_family_subhead_material = 2131820564;
			
			// aapt resource value: 0x7f110015
			public const int abc_font_family_title_material = 2131820565;
			
			// aapt resource value: 0x7f110016
			public const int abc_menu_alt_shortcut_label = 2131820566;
			
			// aapt resource value: 0x7f110017
			public const int abc_menu_ctrl_shortcut_label = 2131820567;
			
			// aapt resource value: 0x7f110018
			public const int abc_menu_delete_shortcut_label = 2131820568;
			
			// aapt resource value: 0x7f110019
			public const int abc_menu_enter_shortcut_label = 2131820569;
			
			// aapt resource value: 0x7f11001a
			public const int abc_menu_function_shortcut_label = 2131820570;
			
			// aapt resource value: 0x7f11001b
			public const int abc_menu_meta_shortcut_label = 2131820571;
			
			// aapt resource value: 0x7f11001c
			public const int abc_menu_shift_shortcut_label = 2131820572;
			
			// aapt resource value: 0x7f11001d
			public const int abc_menu_space_shortcut_label = 2131820573;
			
			// aapt resource value: 0x7f11001e
			public const int abc_menu_sym_shortcut_label = 2131820574;
			
			// aapt resource value: 0x7f11001f
			public const int abc_prepend_shortcut_label = 2131820575;
			
			// aapt resource value: 0x7f110020
			public const int abc_search_hint = 2131820576;
			
			// aapt resource value: 0x7f110021
			public const int abc_searchview_description_clear = 2131820577;
			
			// aapt resource value: 0x7f110022
			public const int abc_searchview_description_query = 2131820578;
			
			// aapt resource value: 0x7f110023
			public const int abc_searchview_description_search = 2131820579;
			
			// aapt resource value: 0x7f110024
			public const int abc_searchview_description_submit = 2131820580;
			
			// aapt resource value: 0x7f110025
			public const int abc_searchview_description_voice = 2131820581;
			
			// aapt resource value: 0x7f110026
			public const int abc_shareactionprovider_share_with = 2131820582;
			
			// aapt resource value: 0x7f110027
			public const int abc_shareactionprovider_share_with_application = 2131820583;
			
			// aapt resource value: 0x7f110028
			public const int abc_toolbar_collapse_description = 2131820584;
			
			// aapt resource value: 0x7f11002b
			public const int activityfactor_1 = 2131820587;
			
			// aapt resource value: 0x7f11002c
			public const int activityfactor_2 = 2131820588;
			
			// aapt resource value: 0x7f11002d
			public const int activityfactor_3 = 2131820589;
			
			// aapt resource value: 0x7f11002e
			public const int activityfactor_4 = 2131820590;
			
			// aapt resource value: 0x7f11002f
			public const int activityfactor_5 = 2131820591;
			
			// aapt resource value: 0x7f110029
			public const int activity_none = 2131820585;
			
			// aapt resource value: 0x7f11002a
			public const int activity_text = 2131820586;
			
			// aapt resource value: 0x7f110030
			public const int allergiescard_text = 2131820592;
			
			// aapt resource value: 0x7f110032
			public const int appbar_scrolling_view_behavior = 2131820594;
			
			// aapt resource value: 0x7f110000
			public const int ApplicationName = 2131820544;
			
			// aapt resource value: 0x7f110031
			public const int app_name = 2131820593;
			
			// aapt resource value: 0x7f110033
			public const int bottom_sheet_behavior = 2131820595;
			
			// aapt resource value: 0x7f110034
			public const int button_accept = 2131820596;
			
			// aapt resource value: 0x7f110035
			public const int button_addallergens = 2131820597;
			
			// aapt resource value: 0x7f110036
			public const int button_addtolist = 2131820598;
			
			// aapt resource value: 0x7f110037
			public const int button_app_store = 2131820599;
			
			// aapt resource value: 0x7f110038
			public const int button_apply = 2131820600;
			
			// aapt resource value: 0x7f110039
			public const int button_awesome = 2131820601;
			
			// aapt resource value: 0x7f11003a
			public const int button_cancel = 2131820602;
			
			// aapt resource value: 0x7f11003b
			public const int button_changeexerciseset = 2131820603;
			
			// aapt resource value: 0x7f11003c
			public const int button_changepassword = 2131820604;
			
			// aapt resource value: 0x7f11003d
			public const int button_continue = 2131820605;
			
			// aapt resource value: 0x7f11003e
			public const int button_decline = 2131820606;
			
			// aapt resource value: 0x7f11003f
			public const int button_discard = 2131820607;
			
			// aapt resource value: 0x7f110040
			public const int button_edit = 2131820608;
			
			// aapt resource value: 0x7f110041
			public const int button_facebook = 2131820609;
			
			// aapt resource value: 0x7f110042
			public const int button_forgot_password = 2131820610;
			
			// aapt resource value: 0x7f110043
			public const int button_google = 2131820611;
			
			// aapt resource value: 0x7f110044
			public const int button_ihaveconnected = 2131820612;
			
			// aapt resource value: 0x7f110045
			public const int button_imsure = 2131820613;
			
			// aapt resource value: 0x7f110046
			public const int button_inquiry = 2131820614;
			
			// aapt resource value: 0x7f110047
			public const int button_letsdothis = 2131820615;
			
			// aapt resource value: 0x7f110048
			public const int button_more = 2131820616;
			
			// aapt resource value: 0x7f110049
			public const int button_next = 2131820617;
			
			// aapt resource value: 0x7f11004a
			public const int button_ok = 2131820618;
			
			// aapt resource value: 0x7f11004b
			public const int button_ordermore = 2131820619;
			
			// aapt resource value: 0x7f11004c
			public const int button_rate = 2131820620;
			
			// aapt resource value: 0x7f11004d
			public const int button_register = 2131820621;
			
			// aapt resource value: 0x7f11004e
			public const int button_save = 2131820622;
			
			// aapt resource value: 0x7f11004f
			public const int button_signin = 2131820623;
			
			// aapt resource value: 0x7f110050
			public const int button_skip = 2131820624;
			
			// aapt resource value: 0x7f110051
			public const int button_startprogram = 2131820625;
			
			// aapt resource value: 0x7f110052
			public const int button_startworkout = 2131820626;
			
			// aapt resource value: 0x7f110053
			public const int button_takephoto = 2131820627;
			
			// aapt resource value: 0x7f110054
			public const int button_upload = 2131820628;
			
			// aapt resource value: 0x7f110055
			public const int calories = 2131820629;
			
			// aapt resource value: 0x7f110056
			public const int carbs = 2131820630;
			
			// aapt resource value: 0x7f110058
			public const int changephase_instructions = 2131820632;
			
			// aapt resource value: 0x7f110057
			public const int change_phase_day_description = 2131820631;
			
			// aapt resource value: 0x7f110059
			public const int character_counter_content_description = 2131820633;
			
			// aapt resource value: 0x7f11005a
			public const int character_counter_pattern = 2131820634;
			
			// aapt resource value: 0x7f11005b
			public const int com_crashlytics_android_build_id = 2131820635;
			
			// aapt resource value: 0x7f11005c
			public const int com_facebook_device_auth_instructions = 2131820636;
			
			// aapt resource value: 0x7f11005d
			public const int com_facebook_image_download_unknown_error = 2131820637;
			
			// aapt resource value: 0x7f11005e
			public const int com_facebook_internet_permission_error_message = 2131820638;
			
			// aapt resource value: 0x7f11005f
			public const int com_facebook_internet_permission_error_title = 2131820639;
			
			// aapt resource value: 0x7f110060
			public const int com_facebook_like_button_liked = 2131820640;
			
			// aapt resource value: 0x7f110061
			public const int com_facebook_like_button_not_liked = 2131820641;
			
			// aapt resource value: 0x7f110062
			public const int com_facebook_loading = 2131820642;
			
			// aapt resource value: 0x7f110063
			public const int com_facebook_loginview_cancel_action = 2131820643;
			
			// aapt resource value: 0x7f110069
			public const int com_facebook_loginview_logged_in_as = 2131820649;
			
			// aapt resource value: 0x7f11006a
			public const int com_facebook_loginview_logged_in_using_facebook = 2131820650;
			
			// aapt resource value: 0x7f110064
			public const int com_facebook_loginview_log_in_button = 2131820644;
			
			// aapt resource value: 0x7f110065
			public const int com_facebook_loginview_log_in_button_continue = 2131820645;
			
			// aapt resource value: 0x7f110066
			public const int com_facebook_loginview_log_in_button_long = 2131820646;
			
			// aapt resource value: 0x7f110067
			public const int com_facebook_loginview_log_out_action = 2131820647;
			
			// aapt resource value: 0x7f110068
			public const int com_facebook_loginview_log_out_button = 2131820648;
			
			// aapt resource value: 0x7f11006b
			public const int com_facebook_send_button_text = 2131820651;
			
			// aapt resource value: 0x7f11006c
			public const int com_facebook_share_button_text = 2131820652;
			
			// aapt resource value: 0x7f11006d
			public const int com_facebook_smart_device_instructions = 2131820653;
			
			// aapt resource value: 0x7f11006e
			public const int com_facebook_smart_device_instructions_or = 2131820654;
			
			// aapt resource value: 0x7f11006f
			public const int com_facebook_smart_login_confirmation_cancel = 2131820655;
			
			// aapt resource value: 0x7f110070
			public const int com_facebook_smart_login_confirmation_continue_as = 2131820656;
			
			// aapt resource value: 0x7f110071
			public const int com_facebook_smart_login_confirmation_title = 2131820657;
			
			// aapt resource value: 0x7f110072
			public const int com_facebook_tooltip_default = 2131820658;
			
			// aapt resource value: 0x7f110073
			public const int common_google_play_services_enable_button = 2131820659;
			
			// aapt resource value: 0x7f110074
			public const int common_google_play_services_enable_text = 2131820660;
			
			// aapt resource value: 0x7f110075
			public const int common_google_play_services_enable_title = 2131820661;
			
			// aapt resource value: 0x7f110076
			public const int common_google_play_services_install_button = 2131820662;
			
			// aapt resource value: 0x7f110077
			public const int common_google_play_services_install_text = 2131820663;
			
			// aapt resource value: 0x7f110078
			public const int common_google_play_services_install_title = 2131820664;
			
			// aapt resource value: 0x7f110079
			public const int common_google_play_services_notification_ticker = 2131820665;
			
			// aapt resource value: 0x7f11007a
			public const int common_google_play_services_unknown_issue = 2131820666;
			
			// aapt resource value: 0x7f11007b
			public const int common_google_play_services_unsupported_text = 2131820667;
			
			// aapt resource value: 0x7f11007c
			public const int common_google_play_services_update_button = 2131820668;
			
			// aapt resource value: 0x7f11007d
			public const int common_google_play_services_update_text = 2131820669;
			
			// aapt resource value: 0x7f11007e
			public const int common_google_play_services_update_title = 2131820670;
			
			// aapt resource value: 0x7f11007f
			public const int common_google_play_services_updating_text = 2131820671;
			
			// aapt resource value: 0x7f110080
			public const int common_google_play_services_wear_update_text = 2131820672;
			
			// aapt resource value: 0x7f110081
			public const int common_open_on_phone = 2131820673;
			
			// aapt resource value: 0x7f110082
			public const int common_signin_button_text = 2131820674;
			
			// aapt resource value: 0x7f110083
			public const int common_signin_button_text_long = 2131820675;
			
			// aapt resource value: 0x7f110084
			public const int congratulations_text_prefix = 2131820676;
			
			// aapt resource value: 0x7f110085
			public const int congratulations_text_suffix = 2131820677;
			
			// aapt resource value: 0x7f110086
			public const int crop_image_activity_no_permissions = 2131820678;
			
			// aapt resource value: 0x7f110087
			public const int crop_image_activity_title = 2131820679;
			
			// aapt resource value: 0x7f110088
			public const int crop_image_menu_crop = 2131820680;
			
			// aapt resource value: 0x7f110089
			public const int crop_image_menu_flip = 2131820681;
			
			// aapt resource value: 0x7f11008a
			public const int crop_image_menu_flip_horizontally = 2131820682;
			
			// aapt resource value: 0x7f11008b
			public const int crop_image_menu_flip_vertically = 2131820683;
			
			// aapt resource value: 0x7f11008c
			public const int crop_image_menu_rotate_left = 2131820684;
			
			// aapt resource value: 0x7f11008d
			public const int crop_image_menu_rotate_right = 2131820685;
			
			// aapt resource value: 0x7f11008e
			public const int day = 2131820686;
			
			// aapt resource value: 0x7f11008f
			public const int days = 2131820687;
			
			// aapt resource value: 0x7f110090
			public const int default_web_client_id = 2131820688;
			
			// aapt resource value: 0x7f110091
			public const int deleteaccount_text = 2131820689;
			
			// aapt resource value: 0x7f110092
			public const int discard_text = 2131820690;
			
			// aapt resource value: 0x7f110093
			public const int emptystate_heading = 2131820691;
			
			// aapt resource value: 0x7f110094
			public const int emptystate_text_favorites = 2131820692;
			
			// aapt resource value: 0x7f110095
			public const int emptystate_text_nothing = 2131820693;
			
			// aapt resource value: 0x7f110096
			public const int error_activity = 2131820694;
			
			// aapt resource value: 0x7f110097
			public const int error_change_weight = 2131820695;
			
			// aapt resource value: 0x7f110098
			public const int error_coupon = 2131820696;
			
			// aapt resource value: 0x7f110099
			public const int error_dateofbirth = 2131820697;
			
			// aapt resource value: 0x7f11009a
			public const int error_dateofbirth_tooyoung = 2131820698;
			
			// aapt resource value: 0x7f11009b
			public const int error_email = 2131820699;
			
			// aapt resource value: 0x7f11009c
			public const int error_fullname = 2131820700;
			
			// aapt resource value: 0x7f11009d
			public const int error_gender = 2131820701;
			
			// aapt resource value: 0x7f11009e
			public const int error_height = 2131820702;
			
			// aapt resource value: 0x7f11009f
			public const int error_hip = 2131820703;
			
			// aapt resource value: 0x7f1100a0
			public const int error_message = 2131820704;
			
			// aapt resource value: 0x7f1100a1
			public const int error_password = 2131820705;
			
			// aapt resource value: 0x7f1100a4
			public const int error_passwordcode = 2131820708;
			
			// aapt resource value: 0x7f1100a2
			public const int error_password_length = 2131820706;
			
			// aapt resource value: 0x7f1100a3
			public const int error_password_match = 2131820707;
			
			// aapt resource value: 0x7f1100a5
			public const int error_profileedit = 2131820709;
			
			// aapt resource value: 0x7f1100a6
			public const int error_targetweight = 2131820710;
			
			// aapt resource value: 0x7f1100a7
			public const int error_targetweight_lower = 2131820711;
			
			// aapt resource value: 0x7f1100a8
			public const int error_targetweight_toolow = 2131820712;
			
			// aapt resource value: 0x7f1100a9
			public const int error_typeofissue = 2131820713;
			
			// aapt resource value: 0x7f1100aa
			public const int error_update_data = 2131820714;
			
			// aapt resource value: 0x7f1100ab
			public const int error_waist = 2131820715;
			
			// aapt resource value: 0x7f1100ac
			public const int error_weight = 2131820716;
			
			// aapt resource value: 0x7f1100ad
			public const int exo_controls_fastforward_description = 2131820717;
			
			// aapt resource value: 0x7f1100ae
			public const int exo_controls_next_description = 2131820718;
			
			// aapt resource value: 0x7f1100af
			public const int exo_controls_pause_description = 2131820719;
			
			// aapt resource value: 0x7f1100b0
			public const int exo_controls_play_description = 2131820720;
			
			// aapt resource value: 0x7f1100b1
			public const int exo_controls_previous_description = 2131820721;
			
			// aapt resource value: 0x7f1100b2
			public const int exo_controls_repeat_all_description = 2131820722;
			
			// aapt resource value: 0x7f1100b3
			public const int exo_controls_repeat_off_description = 2131820723;
			
			// aapt resource value: 0x7f1100b4
			public const int exo_controls_repeat_one_description = 2131820724;
			
			// aapt resource value: 0x7f1100b5
			public const int exo_controls_rewind_description = 2131820725;
			
			// aapt resource value: 0x7f1100b6
			public const int exo_controls_stop_description = 2131820726;
			
			// aapt resource value: 0x7f1100b7
			public const int fab_transformation_scrim_behavior = 2131820727;
			
			// aapt resource value: 0x7f1100b8
			public const int fab_transformation_sheet_behavior = 2131820728;
			
			// aapt resource value: 0x7f1100b9
			public const int fats = 2131820729;
			
			// aapt resource value: 0x7f1100ba
			public const int favorites_add = 2131820730;
			
			// aapt resource value: 0x7f1100bb
			public const int favorites_remove = 2131820731;
			
			// aapt resource value: 0x7f1100bc
			public const int fcm_fallback_notification_channel_label = 2131820732;
			
			// aapt resource value: 0x7f1100bd
			public const int firebase_database_url = 2131820733;
			
			// aapt resource value: 0x7f1100be
			public const int forgot_password_text_code = 2131820734;
			
			// aapt resource value: 0x7f1100bf
			public const int forgot_password_text_email = 2131820735;
			
			// aapt resource value: 0x7f1100c0
			public const int gcm_defaultSenderId = 2131820736;
			
			// aapt resource value: 0x7f1100c1
			public const int gcm_fallback_notification_channel_label = 2131820737;
			
			// aapt resource value: 0x7f1100c2
			public const int gdpr_notice = 2131820738;
			
			// aapt resource value: 0x7f1100c3
			public const int gdpr_notice_nobutton = 2131820739;
			
			// aapt resource value: 0x7f1100c4
			public const int genderselect_female = 2131820740;
			
			// aapt resource value: 0x7f1100c5
			public const int genderselect_male = 2131820741;
			
			// aapt resource value: 0x7f1100c6
			public const int google_api_key = 2131820742;
			
			// aapt resource value: 0x7f1100c7
			public const int google_app_id = 2131820743;
			
			// aapt resource value: 0x7f1100c8
			public const int google_crash_reporting_api_key = 2131820744;
			
			// aapt resource value: 0x7f1100c9
			public const int google_storage_bucket = 2131820745;
			
			// aapt resource value: 0x7f1100ca
			public const int header_title_allergies = 2131820746;
			
			// aapt resource value: 0x7f1100cc
			public const int header_title_changeavatar = 2131820748;
			
			// aapt resource value: 0x7f1100cd
			public const int header_title_changephase = 2131820749;
			
			// aapt resource value: 0x7f1100cb
			public const int header_title_change_weight = 2131820747;
			
			// aapt resource value: 0x7f1100ce
			public const int header_title_consumedingredients = 2131820750;
			
			// aapt resource value: 0x7f1100cf
			public const int header_title_editpassword = 2131820751;
			
			// aapt resource value: 0x7f1100d0
			public const int header_title_exercise_details = 2131820752;
			
			// aapt resource value: 0x7f1100d1
			public const int header_title_forgot_password = 2131820753;
			
			// aapt resource value: 0x7f1100d2
			public const int header_title_goals = 2131820754;
			
			// aapt resource value: 0x7f1100d3
			public const int header_title_home = 2131820755;
			
			// aapt resource value: 0x7f1100d4
			public const int header_title_ingredient_details = 2131820756;
			
			// aapt resource value: 0x7f1100d5
			public const int header_title_inspiration = 2131820757;
			
			// aapt resource value: 0x7f1100d6
			public const int header_title_inspiration_details = 2131820758;
			
			// aapt resource value: 0x7f1100d7
			public const int header_title_nutrition = 2131820759;
			
			// aapt resource value: 0x7f1100d8
			public const int header_title_profile = 2131820760;
			
			// aapt resource value: 0x7f1100d9
			public const int header_title_profile_setup = 2131820761;
			
			// aapt resource value: 0x7f1100da
			public const int header_title_recipe_details = 2131820762;
			
			// aapt resource value: 0x7f1100db
			public const int header_title_settings = 2131820763;
			
			// aapt resource value: 0x7f1100dc
			public const int header_title_signin = 2131820764;
			
			// aapt resource value: 0x7f1100dd
			public const int header_title_supplement = 2131820765;
			
			// aapt resource value: 0x7f1100de
			public const int header_title_supplement_details = 2131820766;
			
			// aapt resource value: 0x7f1100df
			public const int header_title_updateweight = 2131820767;
			
			// aapt resource value: 0x7f1100e0
			public const int header_title_workout = 2131820768;
			
			// aapt resource value: 0x7f1100e1
			public const int header_title_workout_details = 2131820769;
			
			// aapt resource value: 0x7f1100e2
			public const int heading_activityinformation = 2131820770;
			
			// aapt resource value: 0x7f1100e3
			public const int heading_allergies = 2131820771;
			
			// aapt resource value: 0x7f1100e4
			public const int heading_breakfastideas = 2131820772;
			
			// aapt resource value: 0x7f1100e5
			public const int heading_changepassword = 2131820773;
			
			// aapt resource value: 0x7f1100e6
			public const int heading_congratulations_suffix = 2131820774;
			
			// aapt resource value: 0x7f1100e7
			public const int heading_currentavatar = 2131820775;
			
			// aapt resource value: 0x7f1100e8
			public const int heading_dailyinspiration = 2131820776;
			
			// aapt resource value: 0x7f1100e9
			public const int heading_dailyworkout = 2131820777;
			
			// aapt resource value: 0x7f1100ea
			public const int heading_deleteaccount = 2131820778;
			
			// aapt resource value: 0x7f1100eb
			public const int heading_deletephoto = 2131820779;
			
			// aapt resource value: 0x7f1100ec
			public const int heading_dinnerideas = 2131820780;
			
			// aapt resource value: 0x7f1100ed
			public const int heading_discardchanges = 2131820781;
			
			// aapt resource value: 0x7f1100ee
			public const int heading_essentials = 2131820782;
			
			// aapt resource value: 0x7f1100ef
			public const int heading_force_update = 2131820783;
			
			// aapt resource value: 0x7f1100f0
			public const int heading_forgotpassword = 2131820784;
			
			// aapt resource value: 0x7f1100f1
			public const int heading_holdon = 2131820785;
			
			// aapt resource value: 0x7f1100f2
			public const int heading_landing = 2131820786;
			
			// aapt resource value: 0x7f1100f3
			public const int heading_lunchideas = 2131820787;
			
			// aapt resource value: 0x7f1100f4
			public const int heading_mealideas = 2131820788;
			
			// aapt resource value: 0x7f1100f5
			public const int heading_noconnection = 2131820789;
			
			// aapt resource value: 0x7f1100f6
			public const int heading_productplan = 2131820790;
			
			// aapt resource value: 0x7f1100f7
			public const int heading_profileinformation = 2131820791;
			
			// aapt resource value: 0x7f1100f8
			public const int heading_profilesetup = 2131820792;
			
			// aapt resource value: 0x7f1100f9
			public const int heading_questionnaire = 2131820793;
			
			// aapt resource value: 0x7f1100fa
			public const int heading_rateworkout = 2131820794;
			
			// aapt resource value: 0x7f1100fb
			public const int heading_reasons = 2131820795;
			
			// aapt resource value: 0x7f1100fc
			public const int heading_success = 2131820796;
			
			// aapt resource value: 0x7f1100fd
			public const int heading_support = 2131820797;
			
			// aapt resource value: 0x7f1100fe
			public const int heading_weightgraph = 2131820798;
			
			// aapt resource value: 0x7f110001
			public const int Hello = 2131820545;
			
			// aapt resource value: 0x7f1100ff
			public const int hide_bottom_view_on_scroll_behavior = 2131820799;
			
			// aapt resource value: 0x7f110100
			public const int hint_coupon = 2131820800;
			
			// aapt resource value: 0x7f110101
			public const int hint_email = 2131820801;
			
			// aapt resource value: 0x7f110102
			public const int hint_password = 2131820802;
			
			// aapt resource value: 0x7f110103
			public const int hint_search = 2131820803;
			
			// aapt resource value: 0x7f110104
			public const int hint_search_ingredient = 2131820804;
			
			// aapt resource value: 0x7f110105
			public const int hint_search_recipe = 2131820805;
			
			// aapt resource value: 0x7f110106
			public const int hint_select_typeofissue = 2131820806;
			
			// aapt resource value: 0x7f110107
			public const int ingredient_seasoning = 2131820807;
			
			// aapt resource value: 0x7f110108
			public const int inspiration_details_unknownauthor = 2131820808;
			
			// aapt resource value: 0x7f110109
			public const int inspiration_essentials_bullet1 = 2131820809;
			
			// aapt resource value: 0x7f11010a
			public const int inspiration_essentials_bullet2 = 2131820810;
			
			// aapt resource value: 0x7f11010b
			public const int inspiration_essentials_bullet3 = 2131820811;
			
			// aapt resource value: 0x7f11010c
			public const int inspiration_essentials_bullet4 = 2131820812;
			
			// aapt resource value: 0x7f11010d
			public const int inspiration_essentials_bullet5 = 2131820813;
			
			// aapt resource value: 0x7f11010e
			public const int inspiration_essentials_bullet6 = 2131820814;
			
			// aapt resource value: 0x7f11010f
			public const int label_confirmpassword = 2131820815;
			
			// aapt resource value: 0x7f110110
			public const int label_currentweight = 2131820816;
			
			// aapt resource value: 0x7f110111
			public const int label_every = 2131820817;
			
			// aapt resource value: 0x7f110112
			public const int label_fullname = 2131820818;
			
			// aapt resource value: 0x7f110113
			public const int label_howmuch = 2131820819;
			
			// aapt resource value: 0x7f110114
			public const int label_iate = 2131820820;
			
			// aapt resource value: 0x7f110115
			public const int label_newpassword = 2131820821;
			
			// aapt resource value: 0x7f110116
			public const int label_overall = 2131820822;
			
			// aapt resource value: 0x7f110117
			public const int label_startweight = 2131820823;
			
			// aapt resource value: 0x7f110118
			public const int label_startweight_chart = 2131820824;
			
			// aapt resource value: 0x7f110119
			public const int label_targetweight = 2131820825;
			
			// aapt resource value: 0x7f11011a
			public const int label_targetweight_chart = 2131820826;
			
			// aapt resource value: 0x7f11011b
			public const int label_typeofissue = 2131820827;
			
			// aapt resource value: 0x7f11011c
			public const int label_waist_hip_ratio = 2131820828;
			
			// aapt resource value: 0x7f11011d
			public const int label_weight_percentage = 2131820829;
			
			// aapt resource value: 0x7f11011e
			public const int label_when = 2131820830;
			
			// aapt resource value: 0x7f11011f
			public const int label_yourdateofbirth = 2131820831;
			
			// aapt resource value: 0x7f110120
			public const int label_yourgender = 2131820832;
			
			// aapt resource value: 0x7f110121
			public const int label_yourheight = 2131820833;
			
			// aapt resource value: 0x7f110122
			public const int label_yourhipcircumference = 2131820834;
			
			// aapt resource value: 0x7f110123
			public const int label_yourhipcircumference_target = 2131820835;
			
			// aapt resource value: 0x7f110124
			public const int label_yourmessage = 2131820836;
			
			// aapt resource value: 0x7f110125
			public const int label_yourrating = 2131820837;
			
			// aapt resource value: 0x7f110126
			public const int label_yourstartweight = 2131820838;
			
			// aapt resource value: 0x7f110127
			public const int label_yourtargetweight = 2131820839;
			
			// aapt resource value: 0x7f110128
			public const int label_yourwaistcircumference = 2131820840;
			
			// aapt resource value: 0x7f110129
			public const int label_yourwaistcircumference_target = 2131820841;
			
			// aapt resource value: 0x7f11012a
			public const int label_yourweight = 2131820842;
			
			// aapt resource value: 0x7f11012b
			public const int landing_text = 2131820843;
			
			// aapt resource value: 0x7f11012c
			public const int menu_datasecurity = 2131820844;
			
			// aapt resource value: 0x7f11012d
			public const int menu_impressum = 2131820845;
			
			// aapt resource value: 0x7f11012e
			public const int menu_logout = 2131820846;
			
			// aapt resource value: 0x7f11012f
			public const int menu_progress = 2131820847;
			
			// aapt resource value: 0x7f110130
			public const int menu_settings = 2131820848;
			
			// aapt resource value: 0x7f110131
			public const int menu_supplements = 2131820849;
			
			// aapt resource value: 0x7f110132
			public const int menu_support = 2131820850;
			
			// aapt resource value: 0x7f110133
			public const int menu_viewprofile = 2131820851;
			
			// aapt resource value: 0x7f110134
			public const int messenger_send_button_text = 2131820852;
			
			// aapt resource value: 0x7f110135
			public const int motivation_visitsource = 2131820853;
			
			// aapt resource value: 0x7f110136
			public const int mtrl_chip_close_icon_content_description = 2131820854;
			
			// aapt resource value: 0x7f110137
			public const int noconnection_text = 2131820855;
			
			// aapt resource value: 0x7f110138
			public const int nutrition_essentials_bullet1 = 2131820856;
			
			// aapt resource value: 0x7f110139
			public const int nutrition_essentials_bullet2 = 2131820857;
			
			// aapt resource value: 0x7f11013a
			public const int nutrition_essentials_bullet3 = 2131820858;
			
			// aapt resource value: 0x7f11013b
			public const int nutrition_essentials_bullet4 = 2131820859;
			
			// aapt resource value: 0x7f11013c
			public const int nutrition_essentials_bullet5 = 2131820860;
			
			// aapt resource value: 0x7f11013e
			public const int passwordchangesuccess_text = 2131820862;
			
			// aapt resource value: 0x7f11013d
			public const int password_toggle_content_description = 2131820861;
			
			// aapt resource value: 0x7f11013f
			public const int path_password_eye = 2131820863;
			
			// aapt resource value: 0x7f110140
			public const int path_password_eye_mask_strike_through = 2131820864;
			
			// aapt resource value: 0x7f110141
			public const int path_password_eye_mask_visible = 2131820865;
			
			// aapt resource value: 0x7f110142
			public const int path_password_strike_through = 2131820866;
			
			// aapt resource value: 0x7f110143
			public const int phase_completedon = 2131820867;
			
			// aapt resource value: 0x7f110144
			public const int phase_deletephoto = 2131820868;
			
			// aapt resource value: 0x7f110145
			public const int pick_image_intent_chooser_title = 2131820869;
			
			// aapt resource value: 0x7f110146
			public const int profileedit_text = 2131820870;
			
			// aapt resource value: 0x7f110147
			public const int profilesetup_text = 2131820871;
			
			// aapt resource value: 0x7f110148
			public const int progresscard_heading = 2131820872;
			
			// aapt resource value: 0x7f110149
			public const int protein = 2131820873;
			
			// aapt resource value: 0x7f11014a
			public const int push_notification_frequency_1 = 2131820874;
			
			// aapt resource value: 0x7f11014b
			public const int push_notification_frequency_2 = 2131820875;
			
			// aapt resource value: 0x7f11014c
			public const int push_notification_frequency_3 = 2131820876;
			
			// aapt resource value: 0x7f11014d
			public const int push_notification_frequency_4 = 2131820877;
			
			// aapt resource value: 0x7f11014e
			public const int push_notification_frequency_5 = 2131820878;
			
			// aapt resource value: 0x7f11014f
			public const int push_notification_frequency_6 = 2131820879;
			
			// aapt resource value: 0x7f110150
			public const int push_notification_frequency_7 = 2131820880;
			
			// aapt resource value: 0x7f110151
			public const int questionnaire_text = 2131820881;
			
			// aapt resource value: 0x7f110152
			public const int rating_tooeasy = 2131820882;
			
			// aapt resource value: 0x7f110153
			public const int rating_toohard = 2131820883;
			
			// aapt resource value: 0x7f110154
			public const int reasons_text = 2131820884;
			
			// aapt resource value: 0x7f110155
			public const int search_menu_title = 2131820885;
			
			// aapt resource value: 0x7f110156
			public const int settings_changepassword = 2131820886;
			
			// aapt resource value: 0x7f110157
			public const int settings_deleteaccount = 2131820887;
			
			// aapt resource value: 0x7f110158
			public const int settings_logout = 2131820888;
			
			// aapt resource value: 0x7f110159
			public const int settings_pushnotifications = 2131820889;
			
			// aapt resource value: 0x7f11015a
			public const int settings_saving = 2131820890;
			
			// aapt resource value: 0x7f11015b
			public const int signin_socialtext = 2131820891;
			
			// aapt resource value: 0x7f11015c
			public const int sport_activityfactor_1 = 2131820892;
			
			// aapt resource value: 0x7f11015d
			public const int sport_activityfactor_2 = 2131820893;
			
			// aapt resource value: 0x7f11015e
			public const int sport_activityfactor_3 = 2131820894;
			
			// aapt resource value: 0x7f11015f
			public const int sport_activityfactor_4 = 2131820895;
			
			// aapt resource value: 0x7f110160
			public const int sport_activityfactor_5 = 2131820896;
			
			// aapt resource value: 0x7f110161
			public const int startprogram_loading = 2131820897;
			
			// aapt resource value: 0x7f110162
			public const int status_bar_notification_info_overflow = 2131820898;
			
			// aapt resource value: 0x7f110164
			public const int subheading_account = 2131820900;
			
			// aapt resource value: 0x7f110167
			public const int subheading_allergies = 2131820903;
			
			// aapt resource value: 0x7f110165
			public const int subheading_activity = 2131820901;
			
			// aapt resource value: 0x7f110166
			public const int subheading_addmeal = 2131820902;
			
			// aapt resource value: 0x7f110168
			public const int subheading_attachments = 2131820904;
			
			// aapt resource value: 0x7f110169
			public const int subheading_change_phase_day = 2131820905;
			
			// aapt resource value: 0x7f11016a
			public const int subheading_comingup = 2131820906;
			
			// aapt resource value: 0x7f11016b
			public const int subheading_currentphase = 2131820907;
			
			// aapt resource value: 0x7f11016c
			public const int subheading_elements = 2131820908;
			
			// aapt resource value: 0x7f11016d
			public const int subheading_equipment = 2131820909;
			
			// aapt resource value: 0x7f11016e
			public const int subheading_exercises = 2131820910;
			
			// aapt resource value: 0x7f11016f
			public const int subheading_force_update = 2131820911;
			
			// aapt resource value: 0x7f110170
			public const int subheading_functions = 2131820912;
			
			// aapt resource value: 0x7f110171
			public const int subheading_general = 2131820913;
			
			// aapt resource value: 0x7f110172
			public const int subheading_goals = 2131820914;
			
			// aapt resource value: 0x7f110173
			public const int subheading_history = 2131820915;
			
			// aapt resource value: 0x7f110174
			public const int subheading_ingredients = 2131820916;
			
			// aapt resource value: 0x7f110175
			public const int subheading_language = 2131820917;
			
			// aapt resource value: 0x7f110176
			public const int subheading_motivation = 2131820918;
			
			// aapt resource value: 0x7f110177
			public const int subheading_phase = 2131820919;
			
			// aapt resource value: 0x7f110178
			public const int subheading_preparation = 2131820920;
			
			// aapt resource value: 0x7f110179
			public const int subheading_previousphases = 2131820921;
			
			// aapt resource value: 0x7f11017a
			public const int subheading_progressphotos = 2131820922;
			
			// aapt resource value: 0x7f11017b
			public const int subheading_reasons = 2131820923;
			
			// aapt resource value: 0x7f11017c
			public const int subheading_recommendedintake = 2131820924;
			
			// aapt resource value: 0x7f11017d
			public const int subheading_reminders = 2131820925;
			
			// aapt resource value: 0x7f11017e
			public const int subheading_telrador_products = 2131820926;
			
			// aapt resource value: 0x7f11017f
			public const int subheading_targetzones = 2131820927;
			
			// aapt resource value: 0x7f110180
			public const int subheading_termsofuse = 2131820928;
			
			// aapt resource value: 0x7f110181
			public const int subheading_today = 2131820929;
			
			// aapt resource value: 0x7f110182
			public const int subheading_usage = 2131820930;
			
			// aapt resource value: 0x7f110183
			public const int subheading_weighthistory = 2131820931;
			
			// aapt resource value: 0x7f110184
			public const int subheading_workout_history = 2131820932;
			
			// aapt resource value: 0x7f110185
			public const int support_text = 2131820933;
			
			// aapt resource value: 0x7f110186
			public const int tab_all = 2131820934;
			
			// aapt resource value: 0x7f11018d
			public const int tabbar_today = 2131820941;
			
			// aapt resource value: 0x7f110187
			public const int tab_favorites = 2131820935;
			
			// aapt resource value: 0x7f110188
			public const int tab_inspiration_today = 2131820936;
			
			// aapt resource value: 0x7f110189
			public const int tab_profile_overview = 2131820937;
			
			// aapt resource value: 0x7f11018a
			public const int tab_profile_progress = 2131820938;
			
			// aapt resource value: 0x7f11018b
			public const int tab_supplement_products = 2131820939;
			
			// aapt resource value: 0x7f11018c
			public const int tab_todaysplan = 2131820940;
			
			// aapt resource value: 0x7f11018e
			public const int updateweight_text = 2131820942;
			
			// aapt resource value: 0x7f11018f
			public const int work = 2131820943;
			
			// aapt resource value: 0x7f110190
			public const int workout_completed = 2131820944;
			
			// aapt resource value: 0x7f110191
			public const int workout_essentials_bullet1 = 2131820945;
			
			// aapt resource value: 0x7f110192
			public const int workout_essentials_bullet2 = 2131820946;
			
			// aapt resource value: 0x7f110193
			public const int workout_essentials_bullet3 = 2131820947;
			
			// aapt resource value: 0x7f110194
			public const int workout_essentials_bullet4 = 2131820948;
			
			// aapt resource value: 0x7f110195
			public const int workout_essentials_bullet5 = 2131820949;
			
			// aapt resource value: 0x7f110196
			public const int workout_history_lastmonth = 2131820950;
			
			// aapt resource value: 0x7f110197
			public const int workout_history_thismonth = 2131820951;
			
			// aapt resource value: 0x7f110198
			public const int workout_history_total = 2131820952;
			
			// aapt resource value: 0x7f110199
			public const int workout_intensity = 2131820953;
			
			// aapt resource value: 0x7f11019a
			public const int workout_name = 2131820954;
			
			// aapt resource value: 0x7f11019b
			public const int activity_missing = 2131820955;
			
			// aapt resource value: 0x7f11019c
			public const int activity_sport_1 = 2131820956;
			
			// aapt resource value: 0x7f11019d
			public const int activity_sport_2 = 2131820957;
			
			// aapt resource value: 0x7f11019e
			public const int activity_sport_3 = 2131820958;
			
			// aapt resource value: 0x7f11019f
			public const int activity_sport_4 = 2131820959;
			
			// aapt resource value: 0x7f1101a0
			public const int activity_sport_5 = 2131820960;
			
			// aapt resource value: 0x7f1101a1
			public const int activity_work_1 = 2131820961;
			
			// aapt resource value: 0x7f1101a2
			public const int activity_work_2 = 2131820962;
			
			// aapt resource value: 0x7f1101a3
			public const int activity_work_3 = 2131820963;
			
			// aapt resource value: 0x7f1101a4
			public const int activity_work_4 = 2131820964;
			
			// aapt resource value: 0x7f1101a5
			public const int activity_work_5 = 2131820965;
			
			// aapt resource value: 0x7f1101a6
			public const int allergies = 2131820966;
			
			// aapt resource value: 0x7f1101a7
			public const int date = 2131820967;
			
			// aapt resource value: 0x7f1101a8
			public const int day_counter = 2131820968;
			
			// aapt resource value: 0x7f1101a9
			public const int delete = 2131820969;
			
			// aapt resource value: 0x7f1101aa
			public const int delete_user_confirm_heading = 2131820970;
			
			// aapt resource value: 0x7f1101ab
			public const int delete_user_modal_deleteButtonText = 2131820971;
			
			// aapt resource value: 0x7f1101ac
			public const int delete_user_modal_notDeleteButtonText = 2131820972;
			
			// aapt resource value: 0x7f1101ad
			public const int delete_user_modal_subline = 2131820973;
			
			// aapt resource value: 0x7f1101ae
			public const int favorite_added_toast_message = 2131820974;
			
			// aapt resource value: 0x7f1101af
			public const int favorite_recipes_empty_text = 2131820975;
			
			// aapt resource value: 0x7f1101b0
			public const int favorite_removed_toast_message = 2131820976;
			
			// aapt resource value: 0x7f1101b1
			public const int female = 2131820977;
			
			// aapt resource value: 0x7f1101b2
			public const int har_ikke_brug_for_endnu = 2131820978;
			
			// aapt resource value: 0x7f1101b3
			public const int high_activity = 2131820979;
			
			// aapt resource value: 0x7f1101b4
			public const int high_activity_sport = 2131820980;
			
			// aapt resource value: 0x7f1101b5
			public const int intensity = 2131820981;
			
			// aapt resource value: 0x7f1101b6
			public const int labour = 2131820982;
			
			// aapt resource value: 0x7f1101b7
			public const int last_workout = 2131820983;
			
			// aapt resource value: 0x7f1101b8
			public const int low_activity = 2131820984;
			
			// aapt resource value: 0x7f1101b9
			public const int low_activity_sport = 2131820985;
			
			// aapt resource value: 0x7f1101ba
			public const int male = 2131820986;
			
			// aapt resource value: 0x7f1101bb
			public const int menu_imprint = 2131820987;
			
			// aapt resource value: 0x7f1101bc
			public const int menu_log_out = 2131820988;
			
			// aapt resource value: 0x7f1101bd
			public const int menu_my_progress = 2131820989;
			
			// aapt resource value: 0x7f1101be
			public const int menu_my_settings = 2131820990;
			
			// aapt resource value: 0x7f1101bf
			public const int menu_my_supplements = 2131820991;
			
			// aapt resource value: 0x7f1101c0
			public const int menu_terms_of_service = 2131820992;
			
			// aapt resource value: 0x7f1101c1
			public const int message_profile_activityfactor_empty = 2131820993;
			
			// aapt resource value: 0x7f1101c2
			public const int modal_delete_worm_content = 2131820994;
			
			// aapt resource value: 0x7f1101c3
			public const int modal_delete_worm_title = 2131820995;
			
			// aapt resource value: 0x7f1101c4
			public const int moderate_activity = 2131820996;
			
			// aapt resource value: 0x7f1101c5
			public const int moderate_activity_sport = 2131820997;
			
			// aapt resource value: 0x7f1101c6
			public const int none = 2131820998;
			
			// aapt resource value: 0x7f1101c7
			public const int normal_activity = 2131820999;
			
			// aapt resource value: 0x7f1101c8
			public const int normal_activity_sport = 2131821000;
			
			// aapt resource value: 0x7f1101c9
			public const int notifications_savingInfo = 2131821001;
			
			// aapt resource value: 0x7f1101ca
			public const int no_allergies = 2131821002;
			
			// aapt resource value: 0x7f1101cb
			public const int no_photo_description = 2131821003;
			
			// aapt resource value: 0x7f1101cc
			public const int optional = 2131821004;
			
			// aapt resource value: 0x7f1101cd
			public const int profile_general_validation_target_notFilled = 2131821005;
			
			// aapt resource value: 0x7f1101ce
			public const int profile_status_intro_sport = 2131821006;
			
			// aapt resource value: 0x7f1101cf
			public const int quote_card_source = 2131821007;
			
			// aapt resource value: 0x7f1101d0
			public const int recently_marked_favorites_empty_text = 2131821008;
			
			// aapt resource value: 0x7f1101d1
			public const int register_input_validation_empty = 2131821009;
			
			// aapt resource value: 0x7f1101d2
			public const int select_gender_man = 2131821010;
			
			// aapt resource value: 0x7f1101d3
			public const int select_gender_woman = 2131821011;
			
			// aapt resource value: 0x7f1101d4
			public const int validation_date_of_birth_tooyoung = 2131821012;
			
			// aapt resource value: 0x7f1101d5
			public const int validation_target_invalid = 2131821013;
			
			// aapt resource value: 0x7f1101d6
			public const int very_high_activity = 2131821014;
			
			// aapt resource value: 0x7f1101d7
			public const int very_high_activity_high_activity_sport = 2131821015;
			
			// aapt resource value: 0x7f1101d8
			public const int workout = 2131821016;
			
			// aapt resource value: 0x7f1101d9
			public const int button_no = 2131821017;
			
			// aapt resource value: 0x7f1101da
			public const int button_yes = 2131821018;
			
			// aapt resource value: 0x7f1101db
			public const int settings_inspiration_reminder = 2131821019;
			
			// aapt resource value: 0x7f1101dc
			public const int settings_workout_reminder = 2131821020;
			
			// aapt resource value: 0x7f1101dd
			public const int workout_round = 2131821021;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
