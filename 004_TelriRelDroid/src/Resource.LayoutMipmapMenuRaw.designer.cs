#pragma warning disable 1591

namespace TelriRel.Droid {
	
	
	/// <summary>
	///  Wrapper class which wraps Android Resource designer class, enables nice
	///  code completion and access to framework classes
	/// </summary>
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int bb_bottom_bar_item_container = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int bb_bottom_bar_item_container_tablet = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int bb_bottom_bar_item_fixed = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int bb_bottom_bar_item_fixed_tablet = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int bb_bottom_bar_item_shifting = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int browser_actions_context_menu_page = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int browser_actions_context_menu_row = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int com_facebook_activity_layout = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int com_facebook_device_auth_dialog_fragment = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int com_facebook_login_fragment = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int com_facebook_smart_device_dialog_fragment = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int com_facebook_tooltip_bubble = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int Component_Button = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int Component_Card_Dropdown = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int Component_Card_Generic = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int Component_Card_Generic_NoImage = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int Component_Card_Motivation = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int Component_Card_ProcessItem = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int Component_Card_ProcessItem_WithAttachment = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int Component_Card_Progress = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int Component_Card_Progress_Graph = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int Component_Card_Questionnaire = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int Component_Card_Recipe = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int Component_Card_Recipe_NoImage = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int Component_Card_Supplement_DailyPlan = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int Component_Card_Workout = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int Component_Empty = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int Component_Filter_Motivation = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int Component_Filter_Recipe = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int Component_Filter_Workout = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int Component_Item_MenuItem = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int Component_Item_PhasePhoto = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int Component_Item_PhasePhotosContainer = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int Component_Item_PreviousPhase = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int Component_Item_ProcessItem = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int Component_Item_Product_TabButton = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int Component_Item_Single = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int Component_Item_SmallText = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int Component_Item_Supplement_Home = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int Component_Item_Text_Double_Underlined = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int Component_Item_Text_Underlined = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int Component_Item_Text_WithActionLeft_Underlined = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int Component_Item_TextWithProgressBar = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int Component_Item_TextWithProgressBar_Secondary = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int Component_Item_TwoItems = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int Component_LabelsButton_Header = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int Component_Modal_Change_Weight = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int Component_Modal_Congratulations = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int Component_Modal_Generic = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int Component_Module_SatisfactionScale = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int Component_Telrador_Order = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int Component_StartProgram = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int Component_Toolbar_Button = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int Component_Toolbar_Tab = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int Component_YourRating = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int crop_image_activity = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int crop_image_view = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int design_bottom_navigation_item = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int design_bottom_sheet_dialog = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int design_layout_snackbar = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int design_layout_snackbar_include = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int design_layout_tab_icon = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int design_layout_tab_text = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int design_menu_item_action_area = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int design_navigation_item = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int design_navigation_item_header = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int design_navigation_item_separator = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int design_navigation_item_subheader = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int design_navigation_menu = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int design_navigation_menu_item = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int design_text_input_password_icon = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int exo_playback_control_view = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int exo_simple_player_view = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int Fragment_FoodTracker_History = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int Fragment_List = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int Fragment_Motivation_Favorites = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int Fragment_Motivation_TodaysPlan = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int Fragment_Nutrition_TodaysPlan = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int Fragment_Profile_Overview = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int Fragment_Profile_Progress = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int Fragment_SearchableList = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int Fragment_SearchableList_WithButton = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int Fragment_Supplement_Products = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int Fragment_Supplement_TodaysPlan = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int Fragment_Workout_TodaysPlan = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int Layout_Allergies_Home = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int Layout_Avatar = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int Layout_CheckConnection = 2131558515;
			
			// aapt resource value: 0x7f0d0074
			public const int Layout_ForceUpdate = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int Layout_ForgotPasswordCode = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int Layout_ForgotPasswordEmail = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int Layout_FragmentLayout = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int Layout_FullscreenImage = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int Layout_FullscreenVideo = 2131558521;
			
			// aapt resource value: 0x7f0d007a
			public const int Layout_Home = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int Layout_Landing = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int Layout_Loading_Fullscreen = 2131558524;
			
			// aapt resource value: 0x7f0d007d
			public const int Layout_Menu = 2131558525;
			
			// aapt resource value: 0x7f0d007e
			public const int Layout_Motivation_Details = 2131558526;
			
			// aapt resource value: 0x7f0d007f
			public const int Layout_NewPassword = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int Layout_Nutrition_ElementDetails = 2131558528;
			
			// aapt resource value: 0x7f0d0081
			public const int Layout_Nutrition_IngredientDetails = 2131558529;
			
			// aapt resource value: 0x7f0d0082
			public const int Layout_Nutrition_RecipeDetails = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int Layout_Nutrition_RecipeMoreInfo = 2131558531;
			
			// aapt resource value: 0x7f0d0084
			public const int Layout_PasswordChanged = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int Layout_PhasePhotoDetails = 2131558533;
			
			// aapt resource value: 0x7f0d0086
			public const int Layout_Profile_EditActivityFactor = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int Layout_Profile_EditCurrentPhase = 2131558535;
			
			// aapt resource value: 0x7f0d0088
			public const int Layout_Profile_EditCurrentWeight = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int Layout_Profile_EditGeneralInfo = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int Layout_Profile_EditPhaseDay = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int Layout_ProfileSetupSuccess = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int Layout_Questionnaire = 2131558540;
			
			// aapt resource value: 0x7f0d008d
			public const int Layout_Questionnaire_Edit = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int Layout_Registration = 2131558542;
			
			// aapt resource value: 0x7f0d008f
			public const int Layout_Settings = 2131558543;
			
			// aapt resource value: 0x7f0d0090
			public const int Layout_SignIn = 2131558544;
			
			// aapt resource value: 0x7f0d0091
			public const int Layout_TelradorReasons = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int Layout_Splash = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int Layout_StartProgram = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int Layout_Supplement_SupplementDetails = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int Layout_Workout_ExerciseDetails = 2131558549;
			
			// aapt resource value: 0x7f0d0096
			public const int Layout_Workout_Player = 2131558550;
			
			// aapt resource value: 0x7f0d0097
			public const int Layout_Workout_TodaysPlan = 2131558551;
			
			// aapt resource value: 0x7f0d0098
			public const int Layout_Workout_WorkoutDetails = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int messenger_button_send_blue_large = 2131558553;
			
			// aapt resource value: 0x7f0d009a
			public const int messenger_button_send_blue_round = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int messenger_button_send_blue_small = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int messenger_button_send_white_large = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int messenger_button_send_white_round = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int messenger_button_send_white_small = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int mtrl_layout_snackbar = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int mtrl_layout_snackbar_include = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int notification_action = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int notification_action_tombstone = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int notification_media_action = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int notification_media_cancel_action = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int notification_template_big_media = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int notification_template_big_media_custom = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int notification_template_big_media_narrow = 2131558567;
			
			// aapt resource value: 0x7f0d00a8
			public const int notification_template_big_media_narrow_custom = 2131558568;
			
			// aapt resource value: 0x7f0d00a9
			public const int notification_template_custom_big = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int notification_template_icon_group = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int notification_template_lines_media = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int notification_template_media = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int notification_template_media_custom = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int notification_template_part_chronometer = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int notification_template_part_time = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int select_dialog_item_material = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int select_dialog_multichoice_material = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int select_dialog_singlechoice_material = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int support_simple_spinner_dropdown_item = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int activity_edit_questionnaire_answers = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int activity_edit_users_allergies = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int activity_forceupdate = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int activity_forgot_password_code = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int activity_nutrition_details = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int activity_nutrition_ingredient_details = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int activity_password_changed = 2131558586;
			
			// aapt resource value: 0x7f0d00bb
			public const int activity_phase_photo_details = 2131558587;
			
			// aapt resource value: 0x7f0d00bc
			public const int activity_profile_edit_current_phase = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int activity_profile_edit_current_phase_day = 2131558589;
			
			// aapt resource value: 0x7f0d00be
			public const int activity_section = 2131558590;
			
			// aapt resource value: 0x7f0d00bf
			public const int activity_settings = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int activity_workout_details = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int content_card = 2131558593;
			
			// aapt resource value: 0x7f0d00c2
			public const int daily_product_plan_button = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int details_motivation = 2131558595;
			
			// aapt resource value: 0x7f0d00c4
			public const int empty_item = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int error_check_connection = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int error_pop_up = 2131558598;
			
			// aapt resource value: 0x7f0d00c7
			public const int fragment_motivational_messages_today = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int fragment_nutrition_favorites = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int fragment_products_list = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int fragment_product_composition_individual = 2131558602;
			
			// aapt resource value: 0x7f0d00cb
			public const int fragment_profile_item_circle_select = 2131558603;
			
			// aapt resource value: 0x7f0d00cc
			public const int fragment_profile_overview = 2131558604;
			
			// aapt resource value: 0x7f0d00cd
			public const int fragment_profile_progress = 2131558605;
			
			// aapt resource value: 0x7f0d00ce
			public const int fragment_questionnaire_empty = 2131558606;
			
			// aapt resource value: 0x7f0d00cf
			public const int fragment_supplement_todays_plan = 2131558607;
			
			// aapt resource value: 0x7f0d00d0
			public const int fragment_workout_exercises = 2131558608;
			
			// aapt resource value: 0x7f0d00d1
			public const int fragment_your_motivation_favorites = 2131558609;
			
			// aapt resource value: 0x7f0d00d2
			public const int home_section_progress = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int item_edit_profile_section_list = 2131558611;
			
			// aapt resource value: 0x7f0d00d4
			public const int item_exercise = 2131558612;
			
			// aapt resource value: 0x7f0d00d5
			public const int item_generic_with_checkbox = 2131558613;
			
			// aapt resource value: 0x7f0d00d6
			public const int item_ingredient = 2131558614;
			
			// aapt resource value: 0x7f0d00d7
			public const int item_phase_data = 2131558615;
			
			// aapt resource value: 0x7f0d00d8
			public const int item_phase_data_no_photo = 2131558616;
			
			// aapt resource value: 0x7f0d00d9
			public const int item_phase_photo = 2131558617;
			
			// aapt resource value: 0x7f0d00da
			public const int item_phase_photos = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int item_process = 2131558619;
			
			// aapt resource value: 0x7f0d00dc
			public const int item_supplement = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int item_todays_product = 2131558621;
			
			// aapt resource value: 0x7f0d00de
			public const int list_item_allergy = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int list_item_reason = 2131558623;
			
			// aapt resource value: 0x7f0d00e0
			public const int list_item_user_goal = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int menu = 2131558625;
			
			// aapt resource value: 0x7f0d00e2
			public const int menu_button = 2131558626;
			
			// aapt resource value: 0x7f0d00e3
			public const int modal = 2131558627;
			
			// aapt resource value: 0x7f0d00e4
			public const int modal_confirm_secondary = 2131558628;
			
			// aapt resource value: 0x7f0d00e5
			public const int NextWorkoutExercise = 2131558629;
			
			// aapt resource value: 0x7f0d00e6
			public const int next_question = 2131558630;
			
			// aapt resource value: 0x7f0d00e7
			public const int NutritionElementDetailsList = 2131558631;
			
			// aapt resource value: 0x7f0d00e8
			public const int NutritionTodaysPlanFragment = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int product_plan_get_telrador = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int profile_edit_activityfactor = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int profile_edit_current_weight_layout = 2131558635;
			
			// aapt resource value: 0x7f0d00ec
			public const int profile_edit_general_info_layout = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int profile_setup_success_layout = 2131558637;
			
			// aapt resource value: 0x7f0d00ee
			public const int questionnaire = 2131558638;
			
			// aapt resource value: 0x7f0d00ef
			public const int quote_card = 2131558639;
			
			// aapt resource value: 0x7f0d00f0
			public const int sign_in = 2131558640;
			
			// aapt resource value: 0x7f0d00f1
			public const int simple_card_item = 2131558641;
			
			// aapt resource value: 0x7f0d00f2
			public const int simple_card_item_no_image = 2131558642;
			
			// aapt resource value: 0x7f0d00f3
			public const int simple_item = 2131558643;
			
			// aapt resource value: 0x7f0d00f4
			public const int simple_item_icon = 2131558644;
			
			// aapt resource value: 0x7f0d00f5
			public const int spinner_item = 2131558645;
			
			// aapt resource value: 0x7f0d00f6
			public const int start_program_section = 2131558646;
			
			// aapt resource value: 0x7f0d00f7
			public const int task_avatar = 2131558647;
			
			// aapt resource value: 0x7f0d00f8
			public const int telrador_reasons = 2131558648;
			
			// aapt resource value: 0x7f0d00f9
			public const int video_thumbnail = 2131558649;
			
			// aapt resource value: 0x7f0d00fa
			public const int WorkoutTodaysPlanFragment = 2131558650;
			
			// aapt resource value: 0x7f0d00fb
			public const int workout_idea_item = 2131558651;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f0f0000
			public const int icon = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int checkmark_active = 2131689473;
			
			// aapt resource value: 0x7f0f0002
			public const int checkmark_inactive = 2131689474;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0e0000
			public const int crop_image_menu = 2131623936;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Raw {
			
			// aapt resource value: 0x7f100000
			public const int btn_add_weight = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int btn_close = 2131755009;
			
			// aapt resource value: 0x7f100002
			public const int Icons_back = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int Icons_calories = 2131755011;
			
			// aapt resource value: 0x7f100004
			public const int Icons_carbs = 2131755012;
			
			// aapt resource value: 0x7f100005
			public const int icons_change_avatar = 2131755013;
			
			// aapt resource value: 0x7f100006
			public const int Icons_close = 2131755014;
			
			// aapt resource value: 0x7f100007
			public const int Icons_cog = 2131755015;
			
			// aapt resource value: 0x7f100008
			public const int Icons_dumbbell = 2131755016;
			
			// aapt resource value: 0x7f100009
			public const int Icons_fat = 2131755017;
			
			// aapt resource value: 0x7f10000a
			public const int Icons_foodtracker = 2131755018;
			
			// aapt resource value: 0x7f10000b
			public const int Icons_happiness1 = 2131755019;
			
			// aapt resource value: 0x7f10000c
			public const int Icons_happiness2 = 2131755020;
			
			// aapt resource value: 0x7f10000d
			public const int Icons_happiness3 = 2131755021;
			
			// aapt resource value: 0x7f10000e
			public const int Icons_happiness4 = 2131755022;
			
			// aapt resource value: 0x7f10000f
			public const int Icons_happiness5 = 2131755023;
			
			// aapt resource value: 0x7f100010
			public const int Icons_heart = 2131755024;
			
			// aapt resource value: 0x7f100011
			public const int Icons_heart_selected = 2131755025;
			
			// aapt resource value: 0x7f100012
			public const int Icons_magnifier = 2131755026;
			
			// aapt resource value: 0x7f100013
			public const int Icons_menu = 2131755027;
			
			// aapt resource value: 0x7f100014
			public const int Icons_motivation = 2131755028;
			
			// aapt resource value: 0x7f100015
			public const int Icons_movie = 2131755029;
			
			// aapt resource value: 0x7f100016
			public const int Icons_next = 2131755030;
			
			// aapt resource value: 0x7f100017
			public const int Icons_nutrition = 2131755031;
			
			// aapt resource value: 0x7f100018
			public const int Icons_oil = 2131755032;
			
			// aapt resource value: 0x7f100019
			public const int Icons_pause = 2131755033;
			
			// aapt resource value: 0x7f10001a
			public const int Icons_play = 2131755034;
			
			// aapt resource value: 0x7f10001b
			public const int Icons_previous = 2131755035;
			
			// aapt resource value: 0x7f10001c
			public const int Icons_print = 2131755036;
			
			// aapt resource value: 0x7f10001d
			public const int Icons_progress = 2131755037;
			
			// aapt resource value: 0x7f10001e
			public const int Icons_proteins = 2131755038;
			
			// aapt resource value: 0x7f10001f
			public const int Icons_questionmark = 2131755039;
			
			// aapt resource value: 0x7f100020
			public const int icons_scale = 2131755040;
			
			// aapt resource value: 0x7f100021
			public const int Icons_share = 2131755041;
			
			// aapt resource value: 0x7f100022
			public const int Icons_smiley = 2131755042;
			
			// aapt resource value: 0x7f100023
			public const int Icons_star = 2131755043;
			
			// aapt resource value: 0x7f100024
			public const int Icons_star_selected = 2131755044;
			
			// aapt resource value: 0x7f100025
			public const int Icons_supplements = 2131755045;
			
			// aapt resource value: 0x7f100026
			public const int Icons_today = 2131755046;
			
			// aapt resource value: 0x7f100027
			public const int logo_horizontal_graph = 2131755047;
			
			// aapt resource value: 0x7f100028
			public const int logo_negative = 2131755048;
			
			// aapt resource value: 0x7f100029
			public const int logo_secondary_fill = 2131755049;
			
			// aapt resource value: 0x7f10002a
			public const int logo_secondary_fill_notext = 2131755050;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
	}
}
#pragma warning restore 1591
