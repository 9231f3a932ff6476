#pragma warning disable 1591

namespace TelriRel.Droid {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        public partial class Animation {
            
            // aapt resource value: 0x7f010000
            public const int leftCardTransition = 2130771968;
            
            // aapt resource value: 0x7f010001
            public const int rightCardTransition = 2130771969;
            
            private Animation() {
            }
        }
        
        public partial class Dimension {
            
            // aapt resource value: 0x7f070000
            public const int profile_picture_wideview_height = 2131165184;
            
            private Dimension() {
            }
        }
        
        public partial class Drawable {
            
            // aapt resource value: 0x7f080000
            public const int Button_Active = 2131230720;
            
            // aapt resource value: 0x7f080001
            public const int Button_Normal = 2131230721;
            
            // aapt resource value: 0x7f080002
            public const int default_profile_picture = 2131230722;
            
            // aapt resource value: 0x7f080003
            public const int default_user_photo = 2131230723;
            
            // aapt resource value: 0x7f080004
            public const int icon_action_not_selected = 2131230724;
            
            // aapt resource value: 0x7f080005
            public const int icon_action_selected = 2131230725;
            
            // aapt resource value: 0x7f080006
            public const int ic_account_circle_gray = 2131230726;
            
            // aapt resource value: 0x7f080007
            public const int ic_daily_capsule = 2131230727;
            
            // aapt resource value: 0x7f080008
            public const int ic_daily_capsule_active = 2131230728;
            
            // aapt resource value: 0x7f080009
            public const int ic_daily_crystal = 2131230729;
            
            // aapt resource value: 0x7f08000a
            public const int ic_daily_crystals_active = 2131230730;
            
            // aapt resource value: 0x7f08000b
            public const int ic_daily_globule = 2131230731;
            
            // aapt resource value: 0x7f08000c
            public const int ic_daily_globule_active = 2131230732;
            
            // aapt resource value: 0x7f08000d
            public const int ic_daily_liquid = 2131230733;
            
            // aapt resource value: 0x7f08000e
            public const int ic_daily_liquid_active = 2131230734;
            
            // aapt resource value: 0x7f08000f
            public const int ic_daily_oil = 2131230735;
            
            // aapt resource value: 0x7f080010
            public const int ic_daily_oil_active = 2131230736;
            
            // aapt resource value: 0x7f080011
            public const int ic_daily_powder = 2131230737;
            
            // aapt resource value: 0x7f080012
            public const int ic_daily_powder_active = 2131230738;
            
            // aapt resource value: 0x7f080013
            public const int ic_daily_strip = 2131230739;
            
            // aapt resource value: 0x7f080014
            public const int ic_daily_strip_active = 2131230740;
            
            // aapt resource value: 0x7f080015
            public const int ic_landing_review = 2131230741;
            
            // aapt resource value: 0x7f080016
            public const int ic_menu_log_out = 2131230742;
            
            // aapt resource value: 0x7f080017
            public const int ic_menu_my_supplements = 2131230743;
            
            // aapt resource value: 0x7f080018
            public const int ic_menu_progress = 2131230744;
            
            // aapt resource value: 0x7f080019
            public const int ic_rating_star_2 = 2131230745;
            
            // aapt resource value: 0x7f08001a
            public const int ic_rating_star_3 = 2131230746;
            
            // aapt resource value: 0x7f08001b
            public const int ic_rating_star_4 = 2131230747;
            
            // aapt resource value: 0x7f08001c
            public const int ic_rating_star_5 = 2131230748;
            
            // aapt resource value: 0x7f08001d
            public const int ic_rating_star_6 = 2131230749;
            
            // aapt resource value: 0x7f08001e
            public const int ic_rating_star_active_1 = 2131230750;
            
            // aapt resource value: 0x7f08001f
            public const int ic_rating_star_active_2 = 2131230751;
            
            // aapt resource value: 0x7f080020
            public const int ic_rating_star_active_3 = 2131230752;
            
            // aapt resource value: 0x7f080021
            public const int ic_rating_star_active_4 = 2131230753;
            
            // aapt resource value: 0x7f080022
            public const int ic_rating_star_active_5 = 2131230754;
            
            // aapt resource value: 0x7f080023
            public const int ic_star_active = 2131230755;
            
            // aapt resource value: 0x7f080024
            public const int ic_star_gold = 2131230756;
            
            // aapt resource value: 0x7f080025
            public const int radio_button_checked = 2131230757;
            
            // aapt resource value: 0x7f080026
            public const int radio_button_unchecked = 2131230758;
            
            // aapt resource value: 0x7f080027
            public const int seigno_avatar_small = 2131230759;
            
            // aapt resource value: 0x7f080028
            public const int setting = 2131230760;
            
            // aapt resource value: 0x7f080029
            public const int video_screen = 2131230761;
            
            private Drawable() {
            }
        }
        
        public partial class Id {
            // aapt resource value: 0x7f0a0001
            public const int AccountSubheading = 2131361793;
            
            // aapt resource value: 0x7f0a0134
            public const int action0 = 2131362100;
            
            // aapt resource value: 0x7f0a0002
            public const int ActionItem = 2131361794;
            
            // aapt resource value: 0x7f0a0146
            public const int actions = 2131362118;
            
            // aapt resource value: 0x7f0a0135
            public const int action_bar = 2131362101;
            
            // aapt resource value: 0x7f0a0136
            public const int action_bar_activity_content = 2131362102;
            
            // aapt resource value: 0x7f0a0137
            public const int action_bar_container = 2131362103;
            
            // aapt resource value: 0x7f0a0138
            public const int action_bar_root = 2131362104;
            
            // aapt resource value: 0x7f0a0139
            public const int action_bar_spinner = 2131362105;
            
            // aapt resource value: 0x7f0a013a
            public const int action_bar_subtitle = 2131362106;
            
            // aapt resource value: 0x7f0a013b
            public const int action_bar_title = 2131362107;
            
            // aapt resource value: 0x7f0a013c
            public const int action_container = 2131362108;
            
            // aapt resource value: 0x7f0a013d
            public const int action_context_bar = 2131362109;
            
            // aapt resource value: 0x7f0a013e
            public const int action_divider = 2131362110;
            
            // aapt resource value: 0x7f0a013f
            public const int action_image = 2131362111;
            
            // aapt resource value: 0x7f0a0140
            public const int action_menu_divider = 2131362112;
            
            // aapt resource value: 0x7f0a0141
            public const int action_menu_presenter = 2131362113;
            
            // aapt resource value: 0x7f0a0142
            public const int action_mode_bar = 2131362114;
            
            // aapt resource value: 0x7f0a0143
            public const int action_mode_bar_stub = 2131362115;
            
            // aapt resource value: 0x7f0a0144
            public const int action_mode_close_button = 2131362116;
            
            // aapt resource value: 0x7f0a0145
            public const int action_text = 2131362117;
            
            // aapt resource value: 0x7f0a0003
            public const int ActivitySubheading = 2131361795;
            
            // aapt resource value: 0x7f0a0147
            public const int activity_chooser_view_content = 2131362119;
            
            // aapt resource value: 0x7f0a0148
            public const int @add = 2131362120;
            
            // aapt resource value: 0x7f0a0004
            public const int AddAllergiesButton = 2131361796;
            
            // aapt resource value: 0x7f0a0149
            public const int adjust_height = 2131362121;
            
            // aapt resource value: 0x7f0a014a
            public const int adjust_width = 2131362122;
            
            // aapt resource value: 0x7f0a0005
            public const int Alergenic = 2131361797;
            
            // aapt resource value: 0x7f0a014b
            public const int alertTitle = 2131362123;
            
            // aapt resource value: 0x7f0a014c
            public const int all = 2131362124;
            
            // aapt resource value: 0x7f0a0006
            public const int AllergiesHeading = 2131361798;
            
            // aapt resource value: 0x7f0a0007
            public const int AllergiesLayout = 2131361799;
            
            // aapt resource value: 0x7f0a0008
            public const int AllergiesSubheading = 2131361800;
            
            // aapt resource value: 0x7f0a0000
            public const int ALT = 2131361792;
            
            // aapt resource value: 0x7f0a014d
            public const int always = 2131362125;
            
            // aapt resource value: 0x7f0a0009
            public const int ApplyFilters = 2131361801;
            
            // aapt resource value: 0x7f0a014e
            public const int @async = 2131362126;
            
            // aapt resource value: 0x7f0a000a
            public const int AttachmentsSubheading = 2131361802;
            
            // aapt resource value: 0x7f0a000b
            public const int Author = 2131361803;
            
            // aapt resource value: 0x7f0a014f
            public const int auto = 2131362127;
            
            // aapt resource value: 0x7f0a0150
            public const int automatic = 2131362128;
            
            // aapt resource value: 0x7f0a000c
            public const int Avatar = 2131361804;
            
            // aapt resource value: 0x7f0a000d
            public const int BackButton = 2131361805;
            
            // aapt resource value: 0x7f0a0151
            public const int bb_bottom_bar_background_overlay = 2131362129;
            
            // aapt resource value: 0x7f0a0152
            public const int bb_bottom_bar_background_view = 2131362130;
            
            // aapt resource value: 0x7f0a0153
            public const int bb_bottom_bar_icon = 2131362131;
            
            // aapt resource value: 0x7f0a0154
            public const int bb_bottom_bar_item_container = 2131362132;
            
            // aapt resource value: 0x7f0a0155
            public const int bb_bottom_bar_outer_container = 2131362133;
            
            // aapt resource value: 0x7f0a0156
            public const int bb_bottom_bar_shadow = 2131362134;
            
            // aapt resource value: 0x7f0a0157
            public const int bb_bottom_bar_title = 2131362135;
            
            // aapt resource value: 0x7f0a0158
            public const int bb_tablet_right_border = 2131362136;
            
            // aapt resource value: 0x7f0a0159
            public const int bb_user_content_container = 2131362137;
            
            // aapt resource value: 0x7f0a015a
            public const int beginning = 2131362138;
            
            // aapt resource value: 0x7f0a015b
            public const int blocking = 2131362139;
            
            // aapt resource value: 0x7f0a015c
            public const int bottom = 2131362140;
            
            // aapt resource value: 0x7f0a015d
            public const int box_count = 2131362141;
            
            // aapt resource value: 0x7f0a000e
            public const int BreakfastMealHeading = 2131361806;
            
            // aapt resource value: 0x7f0a000f
            public const int BreakfastMealLayout = 2131361807;
            
            // aapt resource value: 0x7f0a015e
            public const int browser_actions_header_text = 2131362142;
            
            // aapt resource value: 0x7f0a0161
            public const int browser_actions_menu_items = 2131362145;
            
            // aapt resource value: 0x7f0a015f
            public const int browser_actions_menu_item_icon = 2131362143;
            
            // aapt resource value: 0x7f0a0160
            public const int browser_actions_menu_item_text = 2131362144;
            
            // aapt resource value: 0x7f0a0162
            public const int browser_actions_menu_view = 2131362146;
            
            // aapt resource value: 0x7f0a0163
            public const int button = 2131362147;
            
            // aapt resource value: 0x7f0a0010
            public const int Button = 2131361808;
            
            // aapt resource value: 0x7f0a0011
            public const int ButtonImage = 2131361809;
            
            // aapt resource value: 0x7f0a0012
            public const int ButtonLayout = 2131361810;
            
            // aapt resource value: 0x7f0a0164
            public const int buttonPanel = 2131362148;
            
            // aapt resource value: 0x7f0a0014
            public const int CalculatedCalories = 2131361812;
            
            // aapt resource value: 0x7f0a0015
            public const int CalculatedCarbs = 2131361813;
            
            // aapt resource value: 0x7f0a0016
            public const int CalculatedFats = 2131361814;
            
            // aapt resource value: 0x7f0a0017
            public const int CalculatedProtein = 2131361815;
            
            // aapt resource value: 0x7f0a0018
            public const int CaloriesPerUnit = 2131361816;
            
            // aapt resource value: 0x7f0a0019
            public const int CancelButton = 2131361817;
            
            // aapt resource value: 0x7f0a0165
            public const int cancel_action = 2131362149;
            
            // aapt resource value: 0x7f0a0166
            public const int cancel_button = 2131362150;
            
            // aapt resource value: 0x7f0a001a
            public const int Capture = 2131361818;
            
            // aapt resource value: 0x7f0a001b
            public const int CaptureDate = 2131361819;
            
            // aapt resource value: 0x7f0a001c
            public const int CaptureImage = 2131361820;
            
            // aapt resource value: 0x7f0a001d
            public const int Carcinogenic = 2131361821;
            
            // aapt resource value: 0x7f0a001e
            public const int CardViewChartAndButtonWrapper = 2131361822;
            
            // aapt resource value: 0x7f0a0167
            public const int center = 2131362151;
            
            // aapt resource value: 0x7f0a0168
            public const int centerCrop = 2131362152;
            
            // aapt resource value: 0x7f0a0169
            public const int centerInside = 2131362153;
            
            // aapt resource value: 0x7f0a016a
            public const int center_horizontal = 2131362154;
            
            // aapt resource value: 0x7f0a016b
            public const int center_vertical = 2131362155;
            
            // aapt resource value: 0x7f0a001f
            public const int ChangeAvatar = 2131361823;
            
            // aapt resource value: 0x7f0a0020
            public const int ChangePassword = 2131361824;
            
            // aapt resource value: 0x7f0a0021
            public const int ChangeWeightButton = 2131361825;
            
            // aapt resource value: 0x7f0a0022
            public const int ChangeWeightClose = 2131361826;
            
            // aapt resource value: 0x7f0a0023
            public const int ChangeWeightContainer = 2131361827;
            
            // aapt resource value: 0x7f0a0024
            public const int ChangeWeightEditText = 2131361828;
            
            // aapt resource value: 0x7f0a0025
            public const int ChangeWeightTitleTextView = 2131361829;
            
            // aapt resource value: 0x7f0a0026
            public const int ChartAndButtonWrapper = 2131361830;
            
            // aapt resource value: 0x7f0a0027
            public const int ChartWrapper = 2131361831;
            
            // aapt resource value: 0x7f0a016c
            public const int checkbox = 2131362156;
            
            // aapt resource value: 0x7f0a0028
            public const int CheckConnection = 2131361832;
            
            // aapt resource value: 0x7f0a016d
            public const int chronometer = 2131362157;
            
            // aapt resource value: 0x7f0a016e
            public const int clip_horizontal = 2131362158;
            
            // aapt resource value: 0x7f0a016f
            public const int clip_vertical = 2131362159;
            
            // aapt resource value: 0x7f0a0029
            public const int CloseButton = 2131361833;
            
            // aapt resource value: 0x7f0a002a
            public const int Code = 2131361834;
            
            // aapt resource value: 0x7f0a002b
            public const int CodeMessage = 2131361835;
            
            // aapt resource value: 0x7f0a0170
            public const int collapseActionView = 2131362160;
            
            // aapt resource value: 0x7f0a002c
            public const int CompleteProfileLayout = 2131361836;
            
            // aapt resource value: 0x7f0a0171
            public const int com_facebook_body_frame = 2131362161;
            
            // aapt resource value: 0x7f0a0172
            public const int com_facebook_button_xout = 2131362162;
            
            // aapt resource value: 0x7f0a0173
            public const int com_facebook_device_auth_instructions = 2131362163;
            
            // aapt resource value: 0x7f0a0174
            public const int com_facebook_fragment_container = 2131362164;
            
            // aapt resource value: 0x7f0a0175
            public const int com_facebook_login_activity_progress_bar = 2131362165;
            
            // aapt resource value: 0x7f0a0176
            public const int com_facebook_smart_instructions_0 = 2131362166;
            
            // aapt resource value: 0x7f0a0177
            public const int com_facebook_smart_instructions_or = 2131362167;
            
            // aapt resource value: 0x7f0a0178
            public const int com_facebook_tooltip_bubble_view_bottom_pointer = 2131362168;
            
            // aapt resource value: 0x7f0a0179
            public const int com_facebook_tooltip_bubble_view_text_body = 2131362169;
            
            // aapt resource value: 0x7f0a017a
            public const int com_facebook_tooltip_bubble_view_top_pointer = 2131362170;
            
            // aapt resource value: 0x7f0a017b
            public const int confirmation_code = 2131362171;
            
            // aapt resource value: 0x7f0a002d
            public const int ConfirmPassword = 2131361837;
            
            // aapt resource value: 0x7f0a017c
            public const int container = 2131362172;
            
            // aapt resource value: 0x7f0a017d
            public const int content = 2131362173;
            
            // aapt resource value: 0x7f0a017e
            public const int contentPanel = 2131362174;
            
            // aapt resource value: 0x7f0a002e
            public const int ContinueButton = 2131361838;
            
            // aapt resource value: 0x7f0a017f
            public const int coordinator = 2131362175;
            
            // aapt resource value: 0x7f0a002f
            public const int Coupon = 2131361839;
            
            // aapt resource value: 0x7f0a0030
            public const int CouponMessage = 2131361840;
            
            // aapt resource value: 0x7f0a0180
            public const int cropImageView = 2131362176;
            
            // aapt resource value: 0x7f0a0031
            public const int CropOverlayView = 2131361841;
            
            // aapt resource value: 0x7f0a0032
            public const int CropProgressBar = 2131361842;
            
            // aapt resource value: 0x7f0a0181
            public const int crop_image_menu_crop = 2131362177;
            
            // aapt resource value: 0x7f0a0182
            public const int crop_image_menu_flip = 2131362178;
            
            // aapt resource value: 0x7f0a0183
            public const int crop_image_menu_flip_horizontally = 2131362179;
            
            // aapt resource value: 0x7f0a0184
            public const int crop_image_menu_flip_vertically = 2131362180;
            
            // aapt resource value: 0x7f0a0185
            public const int crop_image_menu_rotate_left = 2131362181;
            
            // aapt resource value: 0x7f0a0186
            public const int crop_image_menu_rotate_right = 2131362182;
            
            // aapt resource value: 0x7f0a0013
            public const int CTRL = 2131361811;
            
            // aapt resource value: 0x7f0a0033
            public const int CurrentPhase = 2131361843;
            
            // aapt resource value: 0x7f0a0034
            public const int CurrentPhaseName = 2131361844;
            
            // aapt resource value: 0x7f0a0035
            public const int CurrentPhaseProgress = 2131361845;
            
            // aapt resource value: 0x7f0a0036
            public const int CurrentPhaseSubheading = 2131361846;
            
            // aapt resource value: 0x7f0a0037
            public const int CurrentWeight = 2131361847;
            
            // aapt resource value: 0x7f0a0038
            public const int CurrentWeightHeader = 2131361848;
            
            // aapt resource value: 0x7f0a0187
            public const int custom = 2131362183;
            
            // aapt resource value: 0x7f0a0188
            public const int customPanel = 2131362184;
            
            // aapt resource value: 0x7f0a0039
            public const int DailyMealLayout = 2131361849;
            
            // aapt resource value: 0x7f0a003a
            public const int DailyMotivationsLayout = 2131361850;
            
            // aapt resource value: 0x7f0a003b
            public const int DailyProductPlanHeading = 2131361851;
            
            // aapt resource value: 0x7f0a003c
            public const int DailyProductPlanLayout = 2131361852;
            
            // aapt resource value: 0x7f0a003d
            public const int DailyUsage = 2131361853;
            
            // aapt resource value: 0x7f0a0189
            public const int dailyWorkoutLayout = 2131362185;
            
            // aapt resource value: 0x7f0a018a
            public const int dark = 2131362186;
            
            // aapt resource value: 0x7f0a003e
            public const int DateOfBirth = 2131361854;
            
            // aapt resource value: 0x7f0a003f
            public const int DateOfBirthMessage = 2131361855;
            
            // aapt resource value: 0x7f0a018b
            public const int decor_content_parent = 2131362187;
            
            // aapt resource value: 0x7f0a018c
            public const int default_activity_button = 2131362188;
            
            // aapt resource value: 0x7f0a0040
            public const int DeleteAccount = 2131361856;
            
            // aapt resource value: 0x7f0a0041
            public const int Description = 2131361857;
            
            // aapt resource value: 0x7f0a018d
            public const int description = 2131362189;
            
            // aapt resource value: 0x7f0a018e
            public const int design_bottom_sheet = 2131362190;
            
            // aapt resource value: 0x7f0a018f
            public const int design_menu_item_action_area = 2131362191;
            
            // aapt resource value: 0x7f0a0190
            public const int design_menu_item_action_area_stub = 2131362192;
            
            // aapt resource value: 0x7f0a0191
            public const int design_menu_item_text = 2131362193;
            
            // aapt resource value: 0x7f0a0192
            public const int design_navigation_view = 2131362194;
            
            // aapt resource value: 0x7f0a0042
            public const int DetailsButton = 2131361858;
            
            // aapt resource value: 0x7f0a0043
            public const int DinnerMealHeading = 2131361859;
            
            // aapt resource value: 0x7f0a0044
            public const int DinnerMealLayout = 2131361860;
            
            // aapt resource value: 0x7f0a0193
            public const int disableHome = 2131362195;
            
            // aapt resource value: 0x7f0a0045
            public const int Discard = 2131361861;
            
            // aapt resource value: 0x7f0a0046
            public const int DismissButton = 2131361862;
            
            // aapt resource value: 0x7f0a0194
            public const int display_always = 2131362196;
            
            // aapt resource value: 0x7f0a0047
            public const int Duration = 2131361863;
            
            // aapt resource value: 0x7f0a0048
            public const int EditActivity = 2131361864;
            
            // aapt resource value: 0x7f0a0049
            public const int EditAllergies = 2131361865;
            
            // aapt resource value: 0x7f0a004a
            public const int EditGeneral = 2131361866;
            
            // aapt resource value: 0x7f0a004b
            public const int EditGoals = 2131361867;
            
            // aapt resource value: 0x7f0a004c
            public const int EditPhase = 2131361868;
            
            // aapt resource value: 0x7f0a004d
            public const int EditReasons = 2131361869;
            
            // aapt resource value: 0x7f0a0195
            public const int edit_query = 2131362197;
            
            // aapt resource value: 0x7f0a004e
            public const int ElementName = 2131361870;
            
            // aapt resource value: 0x7f0a004f
            public const int ElementsLayout = 2131361871;
            
            // aapt resource value: 0x7f0a0050
            public const int ElementsSubheading = 2131361872;
            
            // aapt resource value: 0x7f0a0051
            public const int Email = 2131361873;
            
            // aapt resource value: 0x7f0a0052
            public const int EmailMessage = 2131361874;
            
            // aapt resource value: 0x7f0a0053
            public const int EmptyIcon = 2131361875;
            
            // aapt resource value: 0x7f0a0196
            public const int end = 2131362198;
            
            // aapt resource value: 0x7f0a0054
            public const int EndDate = 2131361876;
            
            // aapt resource value: 0x7f0a0197
            public const int end_padder = 2131362199;
            
            // aapt resource value: 0x7f0a0198
            public const int enterAlways = 2131362200;
            
            // aapt resource value: 0x7f0a0199
            public const int enterAlwaysCollapsed = 2131362201;
            
            // aapt resource value: 0x7f0a0055
            public const int EquipmentLayout = 2131361877;
            
            // aapt resource value: 0x7f0a0056
            public const int EquipmentSubheading = 2131361878;
            
            // aapt resource value: 0x7f0a0057
            public const int ExerciseName = 2131361879;
            
            // aapt resource value: 0x7f0a0058
            public const int ExercisesLayout = 2131361880;
            
            // aapt resource value: 0x7f0a0059
            public const int ExercisesSubheading = 2131361881;
            
            // aapt resource value: 0x7f0a019a
            public const int exitUntilCollapsed = 2131362202;
            
            // aapt resource value: 0x7f0a019b
            public const int exo_artwork = 2131362203;
            
            // aapt resource value: 0x7f0a019c
            public const int exo_content_frame = 2131362204;
            
            // aapt resource value: 0x7f0a019d
            public const int exo_controller = 2131362205;
            
            // aapt resource value: 0x7f0a019e
            public const int exo_controller_placeholder = 2131362206;
            
            // aapt resource value: 0x7f0a019f
            public const int exo_duration = 2131362207;
            
            // aapt resource value: 0x7f0a01a0
            public const int exo_ffwd = 2131362208;
            
            // aapt resource value: 0x7f0a01a1
            public const int exo_next = 2131362209;
            
            // aapt resource value: 0x7f0a01a2
            public const int exo_overlay = 2131362210;
            
            // aapt resource value: 0x7f0a01a3
            public const int exo_pause = 2131362211;
            
            // aapt resource value: 0x7f0a01a4
            public const int exo_play = 2131362212;
            
            // aapt resource value: 0x7f0a01a5
            public const int exo_position = 2131362213;
            
            // aapt resource value: 0x7f0a01a6
            public const int exo_prev = 2131362214;
            
            // aapt resource value: 0x7f0a01a7
            public const int exo_progress = 2131362215;
            
            // aapt resource value: 0x7f0a01a8
            public const int exo_repeat_toggle = 2131362216;
            
            // aapt resource value: 0x7f0a01a9
            public const int exo_rew = 2131362217;
            
            // aapt resource value: 0x7f0a01aa
            public const int exo_shutter = 2131362218;
            
            // aapt resource value: 0x7f0a01ab
            public const int exo_subtitles = 2131362219;
            
            // aapt resource value: 0x7f0a01ad
            public const int expanded_menu = 2131362221;
            
            // aapt resource value: 0x7f0a01ac
            public const int expand_activities_button = 2131362220;
            
            // aapt resource value: 0x7f0a005b
            public const int FavoriteButton = 2131361883;
            
            // aapt resource value: 0x7f0a01ae
            public const int fill = 2131362222;
            
            // aapt resource value: 0x7f0a01b1
            public const int filled = 2131362225;
            
            // aapt resource value: 0x7f0a01af
            public const int fill_horizontal = 2131362223;
            
            // aapt resource value: 0x7f0a01b0
            public const int fill_vertical = 2131362224;
            
            // aapt resource value: 0x7f0a01b2
            public const int fit = 2131362226;
            
            // aapt resource value: 0x7f0a01b3
            public const int fitCenter = 2131362227;
            
            // aapt resource value: 0x7f0a01b4
            public const int @fixed = 2131362228;
            
            // aapt resource value: 0x7f0a01b5
            public const int fixed_height = 2131362229;
            
            // aapt resource value: 0x7f0a01b6
            public const int fixed_width = 2131362230;
            
            // aapt resource value: 0x7f0a005c
            public const int FoodIntakeReminderLayout = 2131361884;
            
            // aapt resource value: 0x7f0a01b7
            public const int forever = 2131362231;
            
            // aapt resource value: 0x7f0a005d
            public const int ForgotPassword = 2131361885;
            
            // aapt resource value: 0x7f0a01b8
            public const int fragmentContainer = 2131362232;
            
            // aapt resource value: 0x7f0a01b9
            public const int fragmentParentLayout = 2131362233;
            
            // aapt resource value: 0x7f0a005e
            public const int FullscreenButton = 2131361886;
            
            // aapt resource value: 0x7f0a005f
            public const int FullscreenImage = 2131361887;
            
            // aapt resource value: 0x7f0a005a
            public const int FUNCTION = 2131361882;
            
            // aapt resource value: 0x7f0a0060
            public const int FunctionsLayout = 2131361888;
            
            // aapt resource value: 0x7f0a0061
            public const int FunctionsSubheading = 2131361889;
            
            // aapt resource value: 0x7f0a0062
            public const int Gender = 2131361890;
            
            // aapt resource value: 0x7f0a0063
            public const int GenderMessage = 2131361891;
            
            // aapt resource value: 0x7f0a0064
            public const int GenderSelect = 2131361892;
            
            // aapt resource value: 0x7f0a0065
            public const int GeneralSubHeading = 2131361893;
            
            // aapt resource value: 0x7f0a01ba
            public const int ghost_view = 2131362234;
            
            // aapt resource value: 0x7f0a0066
            public const int GoalsLayout = 2131361894;
            
            // aapt resource value: 0x7f0a0067
            public const int GoalsSubheading = 2131361895;
            
            // aapt resource value: 0x7f0a0068
            public const int GraphHeader = 2131361896;
            
            // aapt resource value: 0x7f0a01bb
            public const int group_divider = 2131362235;
            
            // aapt resource value: 0x7f0a0069
            public const int Happiness1 = 2131361897;
            
            // aapt resource value: 0x7f0a006a
            public const int Happiness2 = 2131361898;
            
            // aapt resource value: 0x7f0a006b
            public const int Happiness3 = 2131361899;
            
            // aapt resource value: 0x7f0a006c
            public const int Happiness4 = 2131361900;
            
            // aapt resource value: 0x7f0a006d
            public const int Happiness5 = 2131361901;
            
            // aapt resource value: 0x7f0a006e
            public const int Header = 2131361902;
            
            // aapt resource value: 0x7f0a006f
            public const int HeaderImage = 2131361903;
            
            // aapt resource value: 0x7f0a0070
            public const int HeaderLayout = 2131361904;
            
            // aapt resource value: 0x7f0a0071
            public const int HeaderTitle = 2131361905;
            
            // aapt resource value: 0x7f0a0072
            public const int Heading = 2131361906;
            
            // aapt resource value: 0x7f0a0073
            public const int HeadingText = 2131361907;
            
            // aapt resource value: 0x7f0a0074
            public const int Height = 2131361908;
            
            // aapt resource value: 0x7f0a0075
            public const int HeightMessage = 2131361909;
            
            // aapt resource value: 0x7f0a0078
            public const int Hip = 2131361912;
            
            // aapt resource value: 0x7f0a0079
            public const int HipCircumference = 2131361913;
            
            // aapt resource value: 0x7f0a007a
            public const int HipCircumferenceMessage = 2131361914;
            
            // aapt resource value: 0x7f0a007b
            public const int HipCircumferenceTarget = 2131361915;
            
            // aapt resource value: 0x7f0a007c
            public const int HipCircumferenceTargetMessage = 2131361916;
            
            // aapt resource value: 0x7f0a007d
            public const int HipInfoSection = 2131361917;
            
            // aapt resource value: 0x7f0a007e
            public const int HipSection = 2131361918;
            
            // aapt resource value: 0x7f0a007f
            public const int HistoryLayout = 2131361919;
            
            // aapt resource value: 0x7f0a0080
            public const int HistorySubheading = 2131361920;
            
            // aapt resource value: 0x7f0a0076
            public const int HiText1 = 2131361910;
            
            // aapt resource value: 0x7f0a0077
            public const int HiText2 = 2131361911;
            
            // aapt resource value: 0x7f0a0081
            public const int HoldOnHeading = 2131361921;
            
            // aapt resource value: 0x7f0a01bc
            public const int home = 2131362236;
            
            // aapt resource value: 0x7f0a01bd
            public const int homeAsUp = 2131362237;
            
            // aapt resource value: 0x7f0a01be
            public const int icon = 2131362238;
            
            // aapt resource value: 0x7f0a01bf
            public const int icon_group = 2131362239;
            
            // aapt resource value: 0x7f0a01c0
            public const int icon_only = 2131362240;
            
            // aapt resource value: 0x7f0a01c1
            public const int ifRoom = 2131362241;
            
            // aapt resource value: 0x7f0a01c2
            public const int image = 2131362242;
            
            // aapt resource value: 0x7f0a0082
            public const int ImageCounter = 2131361922;
            
            // aapt resource value: 0x7f0a0083
            public const int ImageFile = 2131361923;
            
            // aapt resource value: 0x7f0a0084
            public const int ImageView_image = 2131361924;
            
            // aapt resource value: 0x7f0a01c3
            public const int info = 2131362243;
            
            // aapt resource value: 0x7f0a0085
            public const int InfoButton = 2131361925;
            
            // aapt resource value: 0x7f0a0086
            public const int IngredientName = 2131361926;
            
            // aapt resource value: 0x7f0a0087
            public const int IngredientsLayout = 2131361927;
            
            // aapt resource value: 0x7f0a0088
            public const int IngredientsSubheading = 2131361928;
            
            // aapt resource value: 0x7f0a01c4
            public const int inline = 2131362244;
            
            // aapt resource value: 0x7f0a0089
            public const int InspirationReminderButton = 2131361929;
            
            // aapt resource value: 0x7f0a008a
            public const int InspirationReminderSwitch = 2131361930;
            
            // aapt resource value: 0x7f0a008b
            public const int InspirationReminderTime = 2131361931;
            
            // aapt resource value: 0x7f0a008c
            public const int Intensity = 2131361932;
            
            // aapt resource value: 0x7f0a008d
            public const int IntensityLayout = 2131361933;
            
            // aapt resource value: 0x7f0a01c5
            public const int italic = 2131362245;
            
            // aapt resource value: 0x7f0a008e
            public const int Item = 2131361934;
            
            // aapt resource value: 0x7f0a008f
            public const int ItemCard = 2131361935;
            
            // aapt resource value: 0x7f0a0090
            public const int ItemLayout = 2131361936;
            
            // aapt resource value: 0x7f0a0091
            public const int ItemLeft = 2131361937;
            
            // aapt resource value: 0x7f0a0092
            public const int ItemRight = 2131361938;
            
            // aapt resource value: 0x7f0a0093
            public const int ItemText = 2131361939;
            
            // aapt resource value: 0x7f0a0094
            public const int ItemTitle = 2131361940;
            
            // aapt resource value: 0x7f0a01c6
            public const int item_touch_helper_previous_elevation = 2131362246;
            
            // aapt resource value: 0x7f0a01c7
            public const int labeled = 2131362247;
            
            // aapt resource value: 0x7f0a0095
            public const int LanguageSelect = 2131361941;
            
            // aapt resource value: 0x7f0a0096
            public const int LanguageSubheading = 2131361942;
            
            // aapt resource value: 0x7f0a01c8
            public const int large = 2131362248;
            
            // aapt resource value: 0x7f0a01c9
            public const int largeLabel = 2131362249;
            
            // aapt resource value: 0x7f0a01ca
            public const int left = 2131362250;
            
            // aapt resource value: 0x7f0a01cb
            public const int light = 2131362251;
            
            // aapt resource value: 0x7f0a01cc
            public const int line1 = 2131362252;
            
            // aapt resource value: 0x7f0a01cd
            public const int line3 = 2131362253;
            
            // aapt resource value: 0x7f0a01ce
            public const int listMode = 2131362254;
            
            // aapt resource value: 0x7f0a01cf
            public const int list_item = 2131362255;
            
            // aapt resource value: 0x7f0a0099
            public const int LoadingBar = 2131361945;
            
            // aapt resource value: 0x7f0a009b
            public const int Logo = 2131361947;
            
            // aapt resource value: 0x7f0a01d0
            public const int logo = 2131362256;
            
            // aapt resource value: 0x7f0a009c
            public const int LogoImageView = 2131361948;
            
            // aapt resource value: 0x7f0a009a
            public const int LogOut = 2131361946;
            
            // aapt resource value: 0x7f0a0097
            public const int LoText1 = 2131361943;
            
            // aapt resource value: 0x7f0a0098
            public const int LoText2 = 2131361944;
            
            // aapt resource value: 0x7f0a009d
            public const int LunchMealHeading = 2131361949;
            
            // aapt resource value: 0x7f0a009e
            public const int LunchMealLayout = 2131361950;
            
            // aapt resource value: 0x7f0a01d1
            public const int masked = 2131362257;
            
            // aapt resource value: 0x7f0a00a0
            public const int MealHeading = 2131361952;
            
            // aapt resource value: 0x7f0a00a1
            public const int MediaLayout = 2131361953;
            
            // aapt resource value: 0x7f0a01d2
            public const int media_actions = 2131362258;
            
            // aapt resource value: 0x7f0a00a2
            public const int MenuButton = 2131361954;
            
            // aapt resource value: 0x7f0a00a3
            public const int MenuIcon = 2131361955;
            
            // aapt resource value: 0x7f0a00a4
            public const int MenuText = 2131361956;
            
            // aapt resource value: 0x7f0a01d3
            public const int message = 2131362259;
            
            // aapt resource value: 0x7f0a01d4
            public const int messageContainer = 2131362260;
            
            // aapt resource value: 0x7f0a00a5
            public const int MessageTypesLayout = 2131361957;
            
            // aapt resource value: 0x7f0a01d5
            public const int messenger_send_button = 2131362261;
            
            // aapt resource value: 0x7f0a009f
            public const int META = 2131361951;
            
            // aapt resource value: 0x7f0a01d6
            public const int middle = 2131362262;
            
            // aapt resource value: 0x7f0a01d7
            public const int mini = 2131362263;
            
            // aapt resource value: 0x7f0a00a6
            public const int ModalText = 2131361958;
            
            // aapt resource value: 0x7f0a00a7
            public const int ModalTitle = 2131361959;
            
            // aapt resource value: 0x7f0a00a8
            public const int MoreInfo = 2131361960;
            
            // aapt resource value: 0x7f0a00a9
            public const int MotivationHeading = 2131361961;
            
            // aapt resource value: 0x7f0a00aa
            public const int MotivationText = 2131361962;
            
            // aapt resource value: 0x7f0a01d8
            public const int mtrl_child_content_container = 2131362264;
            
            // aapt resource value: 0x7f0a01d9
            public const int mtrl_internal_children_alpha_tag = 2131362265;
            
            // aapt resource value: 0x7f0a01da
            public const int multiply = 2131362266;
            
            // aapt resource value: 0x7f0a00ab
            public const int Name = 2131361963;
            
            // aapt resource value: 0x7f0a00ac
            public const int NameMessage = 2131361964;
            
            // aapt resource value: 0x7f0a01db
            public const int navigation_header_container = 2131362267;
            
            // aapt resource value: 0x7f0a01dc
            public const int never = 2131362268;
            
            // aapt resource value: 0x7f0a01dd
            public const int never_display = 2131362269;
            
            // aapt resource value: 0x7f0a00ad
            public const int NewSet = 2131361965;
            
            // aapt resource value: 0x7f0a00ae
            public const int NextButton = 2131361966;
            
            // aapt resource value: 0x7f0a00af
            public const int NoButton = 2131361967;
            
            // aapt resource value: 0x7f0a01de
            public const int none = 2131362270;
            
            // aapt resource value: 0x7f0a01df
            public const int normal = 2131362271;
            
            // aapt resource value: 0x7f0a00b0
            public const int Note = 2131361968;
            
            // aapt resource value: 0x7f0a01e0
            public const int notification_background = 2131362272;
            
            // aapt resource value: 0x7f0a01e1
            public const int notification_main_column = 2131362273;
            
            // aapt resource value: 0x7f0a01e2
            public const int notification_main_column_container = 2131362274;
            
            // aapt resource value: 0x7f0a01e3
            public const int off = 2131362275;
            
            // aapt resource value: 0x7f0a00b1
            public const int OhNoMessage = 2131361969;
            
            // aapt resource value: 0x7f0a01e4
            public const int on = 2131362276;
            
            // aapt resource value: 0x7f0a01e6
            public const int one = 2131362278;
            
            // aapt resource value: 0x7f0a01e5
            public const int onTouch = 2131362277;
            
            // aapt resource value: 0x7f0a00b2
            public const int OpenAppstoreButton = 2131361970;
            
            // aapt resource value: 0x7f0a01e7
            public const int open_graph = 2131362279;
            
            // aapt resource value: 0x7f0a00b3
            public const int OrderMore = 2131361971;
            
            // aapt resource value: 0x7f0a01e8
            public const int outline = 2131362280;
            
            // aapt resource value: 0x7f0a01e9
            public const int oval = 2131362281;
            
            // aapt resource value: 0x7f0a00b4
            public const int OverallRating = 2131361972;
            
            // aapt resource value: 0x7f0a01ea
            public const int page = 2131362282;
            
            // aapt resource value: 0x7f0a01eb
            public const int parallax = 2131362283;
            
            // aapt resource value: 0x7f0a00b5
            public const int ParentLayout = 2131361973;
            
            // aapt resource value: 0x7f0a01ec
            public const int parentPanel = 2131362284;
            
            // aapt resource value: 0x7f0a01ed
            public const int parentScrollView = 2131362285;
            
            // aapt resource value: 0x7f0a01ee
            public const int parent_matrix = 2131362286;
            
            // aapt resource value: 0x7f0a00b6
            public const int Password = 2131361974;
            
            // aapt resource value: 0x7f0a00b7
            public const int PasswordMessage = 2131361975;
            
            // aapt resource value: 0x7f0a00b8
            public const int PhaseDayHeading = 2131361976;
            
            // aapt resource value: 0x7f0a00b9
            public const int PhaseDaySelectBar = 2131361977;
            
            // aapt resource value: 0x7f0a00ba
            public const int PhaseDayText = 2131361978;
            
            // aapt resource value: 0x7f0a00bb
            public const int PhaseDuration = 2131361979;
            
            // aapt resource value: 0x7f0a00bc
            public const int PhaseName = 2131361980;
            
            // aapt resource value: 0x7f0a00bd
            public const int PhasePhotoImage = 2131361981;
            
            // aapt resource value: 0x7f0a00be
            public const int PhasePhotosLayout = 2131361982;
            
            // aapt resource value: 0x7f0a00c0
            public const int PhasesLayout = 2131361984;
            
            // aapt resource value: 0x7f0a00bf
            public const int PhaseSubheading = 2131361983;
            
            // aapt resource value: 0x7f0a01ef
            public const int pin = 2131362287;
            
            // aapt resource value: 0x7f0a00c1
            public const int Placeholder = 2131361985;
            
            // aapt resource value: 0x7f0a01f0
            public const int placeholder_1 = 2131362288;
            
            // aapt resource value: 0x7f0a01f1
            public const int placeholder_2 = 2131362289;
            
            // aapt resource value: 0x7f0a00c2
            public const int PlayPauseButton = 2131361986;
            
            // aapt resource value: 0x7f0a00c3
            public const int PlotView = 2131361987;
            
            // aapt resource value: 0x7f0a00c4
            public const int PreparationSubheading = 2131361988;
            
            // aapt resource value: 0x7f0a00c5
            public const int PreviousButton = 2131361989;
            
            // aapt resource value: 0x7f0a00c6
            public const int PreviousMonthWorkoutCount = 2131361990;
            
            // aapt resource value: 0x7f0a00c7
            public const int PreviousPhasesLayout = 2131361991;
            
            // aapt resource value: 0x7f0a00c8
            public const int PreviousPhasesSubheading = 2131361992;
            
            // aapt resource value: 0x7f0a00c9
            public const int ProcessDescription = 2131361993;
            
            // aapt resource value: 0x7f0a00ca
            public const int ProcessLayout = 2131361994;
            
            // aapt resource value: 0x7f0a00cb
            public const int ProductName = 2131361995;
            
            // aapt resource value: 0x7f0a00cc
            public const int ProductTabs = 2131361996;
            
            // aapt resource value: 0x7f0a00cd
            public const int ProfileLayout = 2131361997;
            
            // aapt resource value: 0x7f0a00ce
            public const int ProgressBar = 2131361998;
            
            // aapt resource value: 0x7f0a00cf
            public const int ProgressButton = 2131361999;
            
            // aapt resource value: 0x7f0a00d0
            public const int ProgressDays = 2131362000;
            
            // aapt resource value: 0x7f0a00d1
            public const int ProgressPhotosLayout = 2131362001;
            
            // aapt resource value: 0x7f0a00d2
            public const int ProgressPhotosSubheading = 2131362002;
            
            // aapt resource value: 0x7f0a01f2
            public const int progress_bar = 2131362290;
            
            // aapt resource value: 0x7f0a01f3
            public const int progress_circular = 2131362291;
            
            // aapt resource value: 0x7f0a01f4
            public const int progress_horizontal = 2131362292;
            
            // aapt resource value: 0x7f0a00d3
            public const int PurchaseButton = 2131362003;
            
            // aapt resource value: 0x7f0a00d4
            public const int RatingStar1 = 2131362004;
            
            // aapt resource value: 0x7f0a00d5
            public const int RatingStar2 = 2131362005;
            
            // aapt resource value: 0x7f0a00d6
            public const int RatingStar3 = 2131362006;
            
            // aapt resource value: 0x7f0a00d7
            public const int RatingStar4 = 2131362007;
            
            // aapt resource value: 0x7f0a00d8
            public const int RatingStar5 = 2131362008;
            
            // aapt resource value: 0x7f0a01f5
            public const int radio = 2131362293;
            
            // aapt resource value: 0x7f0a00d9
            public const int RatingsLayout = 2131362009;
            
            // aapt resource value: 0x7f0a00da
            public const int ReasonsLayout = 2131362010;
            
            // aapt resource value: 0x7f0a00db
            public const int ReasonsSubheading = 2131362011;
            
            // aapt resource value: 0x7f0a00dc
            public const int RecipeName = 2131362012;
            
            // aapt resource value: 0x7f0a00dd
            public const int RecipeTypesLayout = 2131362013;
            
            // aapt resource value: 0x7f0a01f6
            public const int rectangle = 2131362294;
            
            // aapt resource value: 0x7f0a00de
            public const int Register = 2131362014;
            
            // aapt resource value: 0x7f0a00df
            public const int ReminderSubheading = 2131362015;
            
            // aapt resource value: 0x7f0a00e0
            public const int RemovePhoto = 2131362016;
            
            // aapt resource value: 0x7f0a00e1
            public const int ResetPassword = 2131362017;
            
            // aapt resource value: 0x7f0a01f7
            public const int right = 2131362295;
            
            // aapt resource value: 0x7f0a01f8
            public const int right_icon = 2131362296;
            
            // aapt resource value: 0x7f0a01f9
            public const int right_side = 2131362297;
            
            // aapt resource value: 0x7f0a039b
            public const int RoundNumber = 2131362715;
            
            // aapt resource value: 0x7f0a00e4
            public const int Save = 2131362020;
            
            // aapt resource value: 0x7f0a01fa
            public const int save_image_matrix = 2131362298;
            
            // aapt resource value: 0x7f0a01fb
            public const int save_non_transition_alpha = 2131362299;
            
            // aapt resource value: 0x7f0a01fc
            public const int save_scale_type = 2131362300;
            
            // aapt resource value: 0x7f0a00e5
            public const int SavingBar = 2131362021;
            
            // aapt resource value: 0x7f0a01fd
            public const int screen = 2131362301;
            
            // aapt resource value: 0x7f0a01fe
            public const int scroll = 2131362302;
            
            // aapt resource value: 0x7f0a0202
            public const int scrollable = 2131362306;
            
            // aapt resource value: 0x7f0a01ff
            public const int scrollIndicatorDown = 2131362303;
            
            // aapt resource value: 0x7f0a0200
            public const int scrollIndicatorUp = 2131362304;
            
            // aapt resource value: 0x7f0a0201
            public const int scrollView = 2131362305;
            
            // aapt resource value: 0x7f0a00e6
            public const int ScrollViewParent = 2131362022;
            
            // aapt resource value: 0x7f0a00e7
            public const int Search = 2131362023;
            
            // aapt resource value: 0x7f0a00e9
            public const int SearchableListButton = 2131362025;
            
            // aapt resource value: 0x7f0a00e8
            public const int SearchButton = 2131362024;
            
            // aapt resource value: 0x7f0a0203
            public const int search_badge = 2131362307;
            
            // aapt resource value: 0x7f0a0204
            public const int search_bar = 2131362308;
            
            // aapt resource value: 0x7f0a0205
            public const int search_button = 2131362309;
            
            // aapt resource value: 0x7f0a0206
            public const int search_close_btn = 2131362310;
            
            // aapt resource value: 0x7f0a0207
            public const int search_edit_frame = 2131362311;
            
            // aapt resource value: 0x7f0a0208
            public const int search_go_btn = 2131362312;
            
            // aapt resource value: 0x7f0a0209
            public const int search_mag_icon = 2131362313;
            
            // aapt resource value: 0x7f0a020a
            public const int search_plate = 2131362314;
            
            // aapt resource value: 0x7f0a020b
            public const int search_src_text = 2131362315;
            
            // aapt resource value: 0x7f0a020c
            public const int search_voice_btn = 2131362316;
            
            // aapt resource value: 0x7f0a020d
            public const int select_dialog_listview = 2131362317;
            
            // aapt resource value: 0x7f0a020e
            public const int selected = 2131362318;
            
            // aapt resource value: 0x7f0a00ea
            public const int SetPassword = 2131362026;
            
            // aapt resource value: 0x7f0a00eb
            public const int ShareProgress = 2131362027;
            
            // aapt resource value: 0x7f0a00e2
            public const int SHIFT = 2131362018;
            
            // aapt resource value: 0x7f0a020f
            public const int shortcut = 2131362319;
            
            // aapt resource value: 0x7f0a0210
            public const int showCustom = 2131362320;
            
            // aapt resource value: 0x7f0a0211
            public const int showHome = 2131362321;
            
            // aapt resource value: 0x7f0a0212
            public const int showTitle = 2131362322;
            
            // aapt resource value: 0x7f0a00ec
            public const int SignIn = 2131362028;
            
            // aapt resource value: 0x7f0a0213
            public const int small = 2131362323;
            
            // aapt resource value: 0x7f0a0214
            public const int smallLabel = 2131362324;
            
            // aapt resource value: 0x7f0a00ed
            public const int TelradorOrderHeading = 2131362029;
            
            // aapt resource value: 0x7f0a00ee
            public const int TelradorProductWrapper = 2131362030;
            
            // aapt resource value: 0x7f0a0215
            public const int snackbar_action = 2131362325;
            
            // aapt resource value: 0x7f0a0216
            public const int snackbar_text = 2131362326;
            
            // aapt resource value: 0x7f0a0217
            public const int snap = 2131362327;
            
            // aapt resource value: 0x7f0a0218
            public const int snapMargins = 2131362328;
            
            // aapt resource value: 0x7f0a00ef
            public const int Source = 2131362031;
            
            // aapt resource value: 0x7f0a0219
            public const int spacer = 2131362329;
            
            // aapt resource value: 0x7f0a021a
            public const int split_action_bar = 2131362330;
            
            // aapt resource value: 0x7f0a00f0
            public const int SportActivity = 2131362032;
            
            // aapt resource value: 0x7f0a00f1
            public const int SportActivitySelectBar = 2131362033;
            
            // aapt resource value: 0x7f0a00f2
            public const int SportActivitySelectBarText = 2131362034;
            
            // aapt resource value: 0x7f0a021b
            public const int src_atop = 2131362331;
            
            // aapt resource value: 0x7f0a021c
            public const int src_in = 2131362332;
            
            // aapt resource value: 0x7f0a021d
            public const int src_over = 2131362333;
            
            // aapt resource value: 0x7f0a021e
            public const int standard = 2131362334;
            
            // aapt resource value: 0x7f0a021f
            public const int start = 2131362335;
            
            // aapt resource value: 0x7f0a00f3
            public const int StartWeight = 2131362035;
            
            // aapt resource value: 0x7f0a00f4
            public const int StartWeightHeader = 2131362036;
            
            // aapt resource value: 0x7f0a00f5
            public const int StartWorkout = 2131362037;
            
            // aapt resource value: 0x7f0a0220
            public const int status_bar_latest_event_content = 2131362336;
            
            // aapt resource value: 0x7f0a00f6
            public const int StepNumber = 2131362038;
            
            // aapt resource value: 0x7f0a0221
            public const int stretch = 2131362337;
            
            // aapt resource value: 0x7f0a0222
            public const int submenuarrow = 2131362338;
            
            // aapt resource value: 0x7f0a0223
            public const int submit_area = 2131362339;
            
            // aapt resource value: 0x7f0a00f7
            public const int SupplementName = 2131362039;
            
            // aapt resource value: 0x7f0a0224
            public const int surface_view = 2131362340;
            
            // aapt resource value: 0x7f0a00e3
            public const int SYM = 2131362019;
            
            // aapt resource value: 0x7f0a00f8
            public const int TabButton = 2131362040;
            
            // aapt resource value: 0x7f0a0225
            public const int tabMode = 2131362341;
            
            // aapt resource value: 0x7f0a00fa
            public const int TabsFrame = 2131362042;
            
            // aapt resource value: 0x7f0a00fb
            public const int TabsLayout = 2131362043;
            
            // aapt resource value: 0x7f0a00f9
            public const int TabText = 2131362041;
            
            // aapt resource value: 0x7f0a0226
            public const int tag_transition_group = 2131362342;
            
            // aapt resource value: 0x7f0a0227
            public const int tag_unhandled_key_event_manager = 2131362343;
            
            // aapt resource value: 0x7f0a0228
            public const int tag_unhandled_key_listeners = 2131362344;
            
            // aapt resource value: 0x7f0a00fc
            public const int TargetHip = 2131362044;
            
            // aapt resource value: 0x7f0a00fd
            public const int TargetStartPercentage = 2131362045;
            
            // aapt resource value: 0x7f0a00fe
            public const int TargetWaist = 2131362046;
            
            // aapt resource value: 0x7f0a00ff
            public const int TargetWeight = 2131362047;
            
            // aapt resource value: 0x7f0a0100
            public const int TargetWeightHeader = 2131362048;
            
            // aapt resource value: 0x7f0a0101
            public const int TargetWeightMessage = 2131362049;
            
            // aapt resource value: 0x7f0a0102
            public const int TargetZonesLayout = 2131362050;
            
            // aapt resource value: 0x7f0a0103
            public const int TargetZonesSubheading = 2131362051;
            
            // aapt resource value: 0x7f0a0104
            public const int Text = 2131362052;
            
            // aapt resource value: 0x7f0a0229
            public const int text = 2131362345;
            
            // aapt resource value: 0x7f0a022a
            public const int text2 = 2131362346;
            
            // aapt resource value: 0x7f0a022f
            public const int textinput_counter = 2131362351;
            
            // aapt resource value: 0x7f0a0230
            public const int textinput_error = 2131362352;
            
            // aapt resource value: 0x7f0a0231
            public const int textinput_helper_text = 2131362353;
            
            // aapt resource value: 0x7f0a0105
            public const int TextItem = 2131362053;
            
            // aapt resource value: 0x7f0a0106
            public const int TextItemLeft = 2131362054;
            
            // aapt resource value: 0x7f0a0107
            public const int TextItemRight = 2131362055;
            
            // aapt resource value: 0x7f0a022b
            public const int textSpacerNoButtons = 2131362347;
            
            // aapt resource value: 0x7f0a022c
            public const int textSpacerNoTitle = 2131362348;
            
            // aapt resource value: 0x7f0a022d
            public const int textStart = 2131362349;
            
            // aapt resource value: 0x7f0a0232
            public const int texture_view = 2131362354;
            
            // aapt resource value: 0x7f0a022e
            public const int text_input_password_toggle = 2131362350;
            
            // aapt resource value: 0x7f0a0108
            public const int ThisMonthWorkoutCount = 2131362056;
            
            // aapt resource value: 0x7f0a0233
            public const int time = 2131362355;
            
            // aapt resource value: 0x7f0a0234
            public const int title = 2131362356;
            
            // aapt resource value: 0x7f0a0109
            public const int Title = 2131362057;
            
            // aapt resource value: 0x7f0a0235
            public const int titleDividerNoCustom = 2131362357;
            
            // aapt resource value: 0x7f0a0236
            public const int title_template = 2131362358;
            
            // aapt resource value: 0x7f0a010a
            public const int TodaysExercisesLayout = 2131362058;
            
            // aapt resource value: 0x7f0a010b
            public const int TodaysWorkoutLayout = 2131362059;
            
            // aapt resource value: 0x7f0a010c
            public const int ToolbarFrame = 2131362060;
            
            // aapt resource value: 0x7f0a010d
            public const int ToolbarLayout = 2131362061;
            
            // aapt resource value: 0x7f0a0237
            public const int toolbar_header = 2131362359;
            
            // aapt resource value: 0x7f0a0238
            public const int top = 2131362360;
            
            // aapt resource value: 0x7f0a0239
            public const int topPanel = 2131362361;
            
            // aapt resource value: 0x7f0a010e
            public const int TotalWorkoutCount = 2131362062;
            
            // aapt resource value: 0x7f0a023a
            public const int touch_outside = 2131362362;
            
            // aapt resource value: 0x7f0a023b
            public const int transition_current_scene = 2131362363;
            
            // aapt resource value: 0x7f0a023c
            public const int transition_layout_save = 2131362364;
            
            // aapt resource value: 0x7f0a023d
            public const int transition_position = 2131362365;
            
            // aapt resource value: 0x7f0a023e
            public const int transition_scene_layoutid_cache = 2131362366;
            
            // aapt resource value: 0x7f0a023f
            public const int transition_transform = 2131362367;
            
            // aapt resource value: 0x7f0a010f
            public const int Underline = 2131362063;
            
            // aapt resource value: 0x7f0a0240
            public const int uniform = 2131362368;
            
            // aapt resource value: 0x7f0a0241
            public const int unknown = 2131362369;
            
            // aapt resource value: 0x7f0a0242
            public const int unlabeled = 2131362370;
            
            // aapt resource value: 0x7f0a0243
            public const int up = 2131362371;
            
            // aapt resource value: 0x7f0a0110
            public const int Upload = 2131362064;
            
            // aapt resource value: 0x7f0a0111
            public const int UsageNotes = 2131362065;
            
            // aapt resource value: 0x7f0a0112
            public const int UsageSubheading = 2131362066;
            
            // aapt resource value: 0x7f0a0244
            public const int useLogo = 2131362372;
            
            // aapt resource value: 0x7f0a0113
            public const int ValidationMessage = 2131362067;
            
            // aapt resource value: 0x7f0a0114
            public const int VideoView = 2131362068;
            
            // aapt resource value: 0x7f0a0245
            public const int view_offset_helper = 2131362373;
            
            // aapt resource value: 0x7f0a0246
            public const int visible = 2131362374;
            
            // aapt resource value: 0x7f0a0115
            public const int Waist = 2131362069;
            
            // aapt resource value: 0x7f0a0116
            public const int WaistCircumference = 2131362070;
            
            // aapt resource value: 0x7f0a0117
            public const int WaistCircumferenceMessage = 2131362071;
            
            // aapt resource value: 0x7f0a0118
            public const int WaistCircumferenceTarget = 2131362072;
            
            // aapt resource value: 0x7f0a0119
            public const int WaistHipRatio = 2131362073;
            
            // aapt resource value: 0x7f0a011a
            public const int WaistHipRatioLabel = 2131362074;
            
            // aapt resource value: 0x7f0a011b
            public const int WaistInfoSection = 2131362075;
            
            // aapt resource value: 0x7f0a011c
            public const int WaistSection = 2131362076;
            
            // aapt resource value: 0x7f0a011d
            public const int Weight = 2131362077;
            
            // aapt resource value: 0x7f0a011e
            public const int WeightMessage = 2131362078;
            
            // aapt resource value: 0x7f0a011f
            public const int WeightPercentageLabel = 2131362079;
            
            // aapt resource value: 0x7f0a0120
            public const int WelcomeHeading = 2131362080;
            
            // aapt resource value: 0x7f0a0247
            public const int wide = 2131362375;
            
            // aapt resource value: 0x7f0a0248
            public const int withText = 2131362376;
            
            // aapt resource value: 0x7f0a0121
            public const int WorkActivitySelectBar = 2131362081;
            
            // aapt resource value: 0x7f0a0122
            public const int WorkActivitySelectBarText = 2131362082;
            
            // aapt resource value: 0x7f0a0123
            public const int WorkLifeActivity = 2131362083;
            
            // aapt resource value: 0x7f0a0124
            public const int WorkoutCompleteMessage = 2131362084;
            
            // aapt resource value: 0x7f0a0125
            public const int WorkoutHeading = 2131362085;
            
            // aapt resource value: 0x7f0a0126
            public const int WorkoutHistoryHeading = 2131362086;
            
            // aapt resource value: 0x7f0a0127
            public const int WorkoutName = 2131362087;
            
            // aapt resource value: 0x7f0a0128
            public const int WorkoutReminderButton = 2131362088;
            
            // aapt resource value: 0x7f0a0129
            public const int WorkoutReminderSwitch = 2131362089;
            
            // aapt resource value: 0x7f0a012a
            public const int WorkoutReminderTime = 2131362090;
            
            // aapt resource value: 0x7f0a0249
            public const int wrap_content = 2131362377;
            
            // aapt resource value: 0x7f0a012b
            public const int YesButton = 2131362091;
            
            // aapt resource value: 0x7f0a012c
            public const int YourProgressCurrentPhaseLayout = 2131362092;
            
            // aapt resource value: 0x7f0a012d
            public const int YourProgressCurrentPhaseName = 2131362093;
            
            // aapt resource value: 0x7f0a012e
            public const int YourProgressCurrentPhaseProgress = 2131362094;
            
            // aapt resource value: 0x7f0a012f
            public const int YourProgressDays = 2131362095;
            
            // aapt resource value: 0x7f0a0130
            public const int YourProgressHeaderLayout = 2131362096;
            
            // aapt resource value: 0x7f0a0131
            public const int YourProgressParentLayout = 2131362097;
            
            // aapt resource value: 0x7f0a0132
            public const int YourProgressSubheading = 2131362098;
            
            // aapt resource value: 0x7f0a0133
            public const int ZonesLayout = 2131362099;
            
            // aapt resource value: 0x7f0a024a
            public const int actionImage = 2131362378;
            
            // aapt resource value: 0x7f0a024b
            public const int actionLayout = 2131362379;
            
            // aapt resource value: 0x7f0a024c
            public const int actionSelected = 2131362380;
            
            // aapt resource value: 0x7f0a024d
            public const int actionTitle = 2131362381;
            
            // aapt resource value: 0x7f0a024e
            public const int action_icon = 2131362382;
            
            // aapt resource value: 0x7f0a024f
            public const int activity_factor_title = 2131362383;
            
            // aapt resource value: 0x7f0a0250
            public const int AllergiesBtn = 2131362384;
            
            // aapt resource value: 0x7f0a0251
            public const int AllergiesInputWrapper = 2131362385;
            
            // aapt resource value: 0x7f0a0252
            public const int allergies_layout = 2131362386;
            
            // aapt resource value: 0x7f0a0253
            public const int allergies_title = 2131362387;
            
            // aapt resource value: 0x7f0a0254
            public const int allPhotosButton = 2131362388;
            
            // aapt resource value: 0x7f0a0255
            public const int author = 2131362389;
            
            // aapt resource value: 0x7f0a0256
            public const int avatar_picture = 2131362390;
            
            // aapt resource value: 0x7f0a0257
            public const int backButton = 2131362391;
            
            // aapt resource value: 0x7f0a0258
            public const int back_button = 2131362392;
            
            // aapt resource value: 0x7f0a0259
            public const int bottom_navigation = 2131362393;
            
            // aapt resource value: 0x7f0a025a
            public const int BreafastHeading = 2131362394;
            
            // aapt resource value: 0x7f0a025b
            public const int BreakfastInfo = 2131362395;
            
            // aapt resource value: 0x7f0a025c
            public const int btnModalAccept = 2131362396;
            
            // aapt resource value: 0x7f0a025d
            public const int btnModalRefuse = 2131362397;
            
            // aapt resource value: 0x7f0a025e
            public const int btn_update = 2131362398;
            
            // aapt resource value: 0x7f0a025f
            public const int calculatedKCAL = 2131362399;
            
            // aapt resource value: 0x7f0a0260
            public const int cancelButton = 2131362400;
            
            // aapt resource value: 0x7f0a0261
            public const int cardView = 2131362401;
            
            // aapt resource value: 0x7f0a0262
            public const int changeWeightHistoryButton = 2131362402;
            
            // aapt resource value: 0x7f0a0263
            public const int change_set_button = 2131362403;
            
            // aapt resource value: 0x7f0a0264
            public const int checkbox_wrap = 2131362404;
            
            // aapt resource value: 0x7f0a0265
            public const int close_button = 2131362405;
            
            // aapt resource value: 0x7f0a0266
            public const int code_field = 2131362406;
            
            // aapt resource value: 0x7f0a0267
            public const int code_message = 2131362407;
            
            // aapt resource value: 0x7f0a0268
            public const int compositionMacroLayout = 2131362408;
            
            // aapt resource value: 0x7f0a0269
            public const int Composition_Layout = 2131362409;
            
            // aapt resource value: 0x7f0a026a
            public const int Composition_SummaryHead = 2131362410;
            
            // aapt resource value: 0x7f0a026b
            public const int contentText = 2131362411;
            
            // aapt resource value: 0x7f0a026c
            public const int content_card_button = 2131362412;
            
            // aapt resource value: 0x7f0a026d
            public const int content_card_icon = 2131362413;
            
            // aapt resource value: 0x7f0a026e
            public const int content_source = 2131362414;
            
            // aapt resource value: 0x7f0a026f
            public const int content_text = 2131362415;
            
            // aapt resource value: 0x7f0a0270
            public const int content_title = 2131362416;
            
            // aapt resource value: 0x7f0a0271
            public const int continueButton = 2131362417;
            
            // aapt resource value: 0x7f0a0272
            public const int counter = 2131362418;
            
            // aapt resource value: 0x7f0a0273
            public const int CurrentMonthWokrout = 2131362419;
            
            // aapt resource value: 0x7f0a0274
            public const int currentPhaseValue = 2131362420;
            
            // aapt resource value: 0x7f0a0275
            public const int daily_product_plan_layout = 2131362421;
            
            // aapt resource value: 0x7f0a0276
            public const int daily_usage = 2131362422;
            
            // aapt resource value: 0x7f0a0277
            public const int dateTaken = 2131362423;
            
            // aapt resource value: 0x7f0a0278
            public const int days = 2131362424;
            
            // aapt resource value: 0x7f0a0279
            public const int details_top_rate_button = 2131362425;
            
            // aapt resource value: 0x7f0a027a
            public const int DinnerHeading = 2131362426;
            
            // aapt resource value: 0x7f0a027b
            public const int DinnerInfo = 2131362427;
            
            // aapt resource value: 0x7f0a027c
            public const int discard = 2131362428;
            
            // aapt resource value: 0x7f0a027d
            public const int DiscardAlergensCard = 2131362429;
            
            // aapt resource value: 0x7f0a027e
            public const int discardButton = 2131362430;
            
            // aapt resource value: 0x7f0a027f
            public const int DrillImage = 2131362431;
            
            // aapt resource value: 0x7f0a0280
            public const int DrillName = 2131362432;
            
            // aapt resource value: 0x7f0a0281
            public const int edit_activity_factor_button = 2131362433;
            
            // aapt resource value: 0x7f0a0282
            public const int edit_allergies_button = 2131362434;
            
            // aapt resource value: 0x7f0a0283
            public const int edit_avatar = 2131362435;
            
            // aapt resource value: 0x7f0a0284
            public const int edit_email_button = 2131362436;
            
            // aapt resource value: 0x7f0a0285
            public const int edit_general_info = 2131362437;
            
            // aapt resource value: 0x7f0a0286
            public const int edit_goals_button = 2131362438;
            
            // aapt resource value: 0x7f0a0287
            public const int edit_phase_button = 2131362439;
            
            // aapt resource value: 0x7f0a0288
            public const int edit_reasons_button = 2131362440;
            
            // aapt resource value: 0x7f0a0289
            public const int email = 2131362441;
            
            // aapt resource value: 0x7f0a028a
            public const int emailMessage = 2131362442;
            
            // aapt resource value: 0x7f0a028b
            public const int empty_section_icon = 2131362443;
            
            // aapt resource value: 0x7f0a028c
            public const int empty_section_title = 2131362444;
            
            // aapt resource value: 0x7f0a028d
            public const int errorMessage0 = 2131362445;
            
            // aapt resource value: 0x7f0a028e
            public const int exercises_image = 2131362446;
            
            // aapt resource value: 0x7f0a028f
            public const int exercises_scroll_holder = 2131362447;
            
            // aapt resource value: 0x7f0a0290
            public const int favorite_button = 2131362448;
            
            // aapt resource value: 0x7f0a0291
            public const int filter_button = 2131362449;
            
            // aapt resource value: 0x7f0a0292
            public const int forgotPasswordButton = 2131362450;
            
            // aapt resource value: 0x7f0a0294
            public const int general_info_title = 2131362452;
            
            // aapt resource value: 0x7f0a0295
            public const int get_telrador_products_button = 2131362453;
            
            // aapt resource value: 0x7f0a0296
            public const int get_telrador_products_title = 2131362454;
            
            // aapt resource value: 0x7f0a0297
            public const int goals_layout = 2131362455;
            
            // aapt resource value: 0x7f0a0298
            public const int goals_title = 2131362456;
            
            // aapt resource value: 0x7f0a0299
            public const int group_arrow = 2131362457;
            
            // aapt resource value: 0x7f0a029a
            public const int headerField = 2131362458;
            
            // aapt resource value: 0x7f0a029b
            public const int heading = 2131362459;
            
            // aapt resource value: 0x7f0a029c
            public const int Heading1 = 2131362460;
            
            // aapt resource value: 0x7f0a029d
            public const int heading_image = 2131362461;
            
            // aapt resource value: 0x7f0a029e
            public const int hip = 2131362462;
            
            // aapt resource value: 0x7f0a029f
            public const int hipSection = 2131362463;
            
            // aapt resource value: 0x7f0a02a0
            public const int hipTarget = 2131362464;
            
            // aapt resource value: 0x7f0a02a1
            public const int hip_goal_text = 2131362465;
            
            // aapt resource value: 0x7f0a02a2
            public const int hip_layout = 2131362466;
            
            // aapt resource value: 0x7f0a02a3
            public const int hip_profile = 2131362467;
            
            // aapt resource value: 0x7f0a02a4
            public const int homePageButton = 2131362468;
            
            // aapt resource value: 0x7f0a02a5
            public const int imageViewSettingsBackArrow = 2131362469;
            
            // aapt resource value: 0x7f0a02a6
            public const int image_item = 2131362470;
            
            // aapt resource value: 0x7f0a02a7
            public const int image_success = 2131362471;
            
            // aapt resource value: 0x7f0a02a8
            public const int image_text_view_text = 2131362472;
            
            // aapt resource value: 0x7f0a02a9
            public const int info_button = 2131362473;
            
            // aapt resource value: 0x7f0a02aa
            public const int ingredientName = 2131362474;
            
            // aapt resource value: 0x7f0a02ab
            public const int IntensityValue = 2131362475;
            
            // aapt resource value: 0x7f0a02ac
            public const int itemLayout = 2131362476;
            
            // aapt resource value: 0x7f0a02ad
            public const int item_layout = 2131362477;
            
            // aapt resource value: 0x7f0a02ae
            public const int kcal = 2131362478;
            
            // aapt resource value: 0x7f0a02af
            public const int LastMonthWorkout = 2131362479;
            
            // aapt resource value: 0x7f0a02b0
            public const int layoutModalCheckbox = 2131362480;
            
            // aapt resource value: 0x7f0a02b1
            public const int layoutSettingsInspirationReminder = 2131362481;
            
            // aapt resource value: 0x7f0a02b2
            public const int layoutSettingsWorkoutReminder = 2131362482;
            
            // aapt resource value: 0x7f0a02b3
            public const int layout_equipment = 2131362483;
            
            // aapt resource value: 0x7f0a02b4
            public const int layout_exercises = 2131362484;
            
            // aapt resource value: 0x7f0a02b5
            public const int layout_footer = 2131362485;
            
            // aapt resource value: 0x7f0a02b6
            public const int layout_ingredients = 2131362486;
            
            // aapt resource value: 0x7f0a02b7
            public const int layout_item = 2131362487;
            
            // aapt resource value: 0x7f0a02b8
            public const int layout_main = 2131362488;
            
            // aapt resource value: 0x7f0a02b9
            public const int layout_process = 2131362489;
            
            // aapt resource value: 0x7f0a02ba
            public const int layout_set_actions = 2131362490;
            
            // aapt resource value: 0x7f0a02bb
            public const int linear_layout_allergies = 2131362491;
            
            // aapt resource value: 0x7f0a02bc
            public const int linear_layout_goals = 2131362492;
            
            // aapt resource value: 0x7f0a02bd
            public const int linear_layout_reasons = 2131362493;
            
            // aapt resource value: 0x7f0a02be
            public const int loadingBar = 2131362494;
            
            // aapt resource value: 0x7f0a02bf
            public const int loadingProgressBar = 2131362495;
            
            // aapt resource value: 0x7f0a02c0
            public const int loadingSpinner = 2131362496;
            
            // aapt resource value: 0x7f0a02c1
            public const int LoadingSpinner = 2131362497;
            
            // aapt resource value: 0x7f0a02c2
            public const int loading_spinner = 2131362498;
            
            // aapt resource value: 0x7f0a02c3
            public const int loginSucceedImage = 2131362499;
            
            // aapt resource value: 0x7f0a02c4
            public const int LunchHeading = 2131362500;
            
            // aapt resource value: 0x7f0a02c5
            public const int LunchInfo = 2131362501;
            
            // aapt resource value: 0x7f0a02c6
            public const int macroTitle = 2131362502;
            
            // aapt resource value: 0x7f0a02c7
            public const int macroValue = 2131362503;
            
            // aapt resource value: 0x7f0a02c8
            public const int menuButtonImage = 2131362504;
            
            // aapt resource value: 0x7f0a02c9
            public const int menuButtonText = 2131362505;
            
            // aapt resource value: 0x7f0a02ca
            public const int menuLayout = 2131362506;
            
            // aapt resource value: 0x7f0a02cb
            public const int modalTitle = 2131362507;
            
            // aapt resource value: 0x7f0a02cc
            public const int modalTop = 2131362508;
            
            // aapt resource value: 0x7f0a02cd
            public const int more_button = 2131362509;
            
            // aapt resource value: 0x7f0a02ce
            public const int motivationDetails = 2131362510;
            
            // aapt resource value: 0x7f0a02cf
            public const int motivationLinearLayout = 2131362511;
            
            // aapt resource value: 0x7f0a02d0
            public const int motivation_text = 2131362512;
            
            // aapt resource value: 0x7f0a02d1
            public const int navTrashButton = 2131362513;
            
            // aapt resource value: 0x7f0a02d2
            public const int noButton = 2131362514;
            
            // aapt resource value: 0x7f0a02d3
            public const int note = 2131362515;
            
            // aapt resource value: 0x7f0a02d4
            public const int no_content_label = 2131362516;
            
            // aapt resource value: 0x7f0a02d5
            public const int NutritionFilter = 2131362517;
            
            // aapt resource value: 0x7f0a02d6
            public const int NutritionListWrapper = 2131362518;
            
            // aapt resource value: 0x7f0a02d7
            public const int option = 2131362519;
            
            // aapt resource value: 0x7f0a02d8
            public const int parentLayout = 2131362520;
            
            // aapt resource value: 0x7f0a02d9
            public const int password = 2131362521;
            
            // aapt resource value: 0x7f0a02da
            public const int passwordMessage = 2131362522;
            
            // aapt resource value: 0x7f0a02db
            public const int phaseDateLabel = 2131362523;
            
            // aapt resource value: 0x7f0a02dc
            public const int phaseDayBar = 2131362524;
            
            // aapt resource value: 0x7f0a02dd
            public const int phaseDayLabel = 2131362525;
            
            // aapt resource value: 0x7f0a02de
            public const int phaseDayText = 2131362526;
            
            // aapt resource value: 0x7f0a02df
            public const int phaseDurationLabel = 2131362527;
            
            // aapt resource value: 0x7f0a02e0
            public const int phaseHistoryDataContainer = 2131362528;
            
            // aapt resource value: 0x7f0a02e1
            public const int phaseHistoryLabel = 2131362529;
            
            // aapt resource value: 0x7f0a02e2
            public const int phaseLayout = 2131362530;
            
            // aapt resource value: 0x7f0a02e3
            public const int phaseNameLabel = 2131362531;
            
            // aapt resource value: 0x7f0a02e4
            public const int phasePhotosContainer = 2131362532;
            
            // aapt resource value: 0x7f0a02e5
            public const int phaseProgressBar = 2131362533;
            
            // aapt resource value: 0x7f0a02e6
            public const int phase_datetime = 2131362534;
            
            // aapt resource value: 0x7f0a02e7
            public const int phase_desc = 2131362535;
            
            // aapt resource value: 0x7f0a02e8
            public const int phase_name = 2131362536;
            
            // aapt resource value: 0x7f0a02e9
            public const int phase_photo = 2131362537;
            
            // aapt resource value: 0x7f0a02ea
            public const int phase_photo_label = 2131362538;
            
            // aapt resource value: 0x7f0a02eb
            public const int phase_photo_layout = 2131362539;
            
            // aapt resource value: 0x7f0a02ec
            public const int phase_title = 2131362540;
            
            // aapt resource value: 0x7f0a02ed
            public const int photoDetailsImage = 2131362541;
            
            // aapt resource value: 0x7f0a02ee
            public const int PlusWorkoutButton = 2131362542;
            
            // aapt resource value: 0x7f0a02ef
            public const int products_container = 2131362543;
            
            // aapt resource value: 0x7f0a02f0
            public const int product_image = 2131362544;
            
            // aapt resource value: 0x7f0a02f1
            public const int product_list = 2131362545;
            
            // aapt resource value: 0x7f0a02f2
            public const int product_name = 2131362546;
            
            // aapt resource value: 0x7f0a02f3
            public const int profile = 2131362547;
            
            // aapt resource value: 0x7f0a02f4
            public const int profileAvatar = 2131362548;
            
            // aapt resource value: 0x7f0a02f5
            public const int profileName = 2131362549;
            
            // aapt resource value: 0x7f0a02f6
            public const int profile_activity_factor_sport = 2131362550;
            
            // aapt resource value: 0x7f0a02f7
            public const int profile_activity_factor_work = 2131362551;
            
            // aapt resource value: 0x7f0a02f8
            public const int profile_birth_date = 2131362552;
            
            // aapt resource value: 0x7f0a02f9
            public const int profile_current_phase = 2131362553;
            
            // aapt resource value: 0x7f0a02fa
            public const int profile_current_weight = 2131362554;
            
            // aapt resource value: 0x7f0a02fb
            public const int profile_edit_activity_heading_text = 2131362555;
            
            // aapt resource value: 0x7f0a02fc
            public const int profile_edit_activity_sport_heading_text = 2131362556;
            
            // aapt resource value: 0x7f0a02fd
            public const int profile_edit_activity_sport_help_text = 2131362557;
            
            // aapt resource value: 0x7f0a02fe
            public const int profile_edit_activity_work_heading_text = 2131362558;
            
            // aapt resource value: 0x7f0a02ff
            public const int profile_edit_activity_work_help_text = 2131362559;
            
            // aapt resource value: 0x7f0a0300
            public const int profile_edit_hip_target = 2131362560;
            
            // aapt resource value: 0x7f0a0301
            public const int profile_edit_messageField = 2131362561;
            
            // aapt resource value: 0x7f0a0302
            public const int profile_edit_waist_target = 2131362562;
            
            // aapt resource value: 0x7f0a0303
            public const int profile_full_name = 2131362563;
            
            // aapt resource value: 0x7f0a0304
            public const int profile_gender = 2131362564;
            
            // aapt resource value: 0x7f0a0305
            public const int profile_general_backButton = 2131362565;
            
            // aapt resource value: 0x7f0a0306
            public const int profile_general_info_header = 2131362566;
            
            // aapt resource value: 0x7f0a0307
            public const int profile_general_input_dateOfBirth = 2131362567;
            
            // aapt resource value: 0x7f0a0308
            public const int profile_general_input_gender = 2131362568;
            
            // aapt resource value: 0x7f0a0309
            public const int profile_general_input_height = 2131362569;
            
            // aapt resource value: 0x7f0a030a
            public const int profile_general_input_hip = 2131362570;
            
            // aapt resource value: 0x7f0a030b
            public const int profile_general_input_name = 2131362571;
            
            // aapt resource value: 0x7f0a030c
            public const int profile_general_input_target = 2131362572;
            
            // aapt resource value: 0x7f0a030d
            public const int profile_general_input_waist = 2131362573;
            
            // aapt resource value: 0x7f0a030e
            public const int profile_general_input_weight = 2131362574;
            
            // aapt resource value: 0x7f0a030f
            public const int profile_general_loadingSpinner = 2131362575;
            
            // aapt resource value: 0x7f0a0310
            public const int profile_general_name_header = 2131362576;
            
            // aapt resource value: 0x7f0a0311
            public const int profile_general_saveButton = 2131362577;
            
            // aapt resource value: 0x7f0a0312
            public const int profile_general_validation_dateOfBirth = 2131362578;
            
            // aapt resource value: 0x7f0a0313
            public const int profile_general_validation_gender = 2131362579;
            
            // aapt resource value: 0x7f0a0314
            public const int profile_general_validation_height = 2131362580;
            
            // aapt resource value: 0x7f0a0315
            public const int profile_general_validation_name = 2131362581;
            
            // aapt resource value: 0x7f0a0316
            public const int profile_general_validation_target = 2131362582;
            
            // aapt resource value: 0x7f0a0317
            public const int profile_general_validation_weight = 2131362583;
            
            // aapt resource value: 0x7f0a0318
            public const int profile_goal_weight = 2131362584;
            
            // aapt resource value: 0x7f0a0319
            public const int profile_height = 2131362585;
            
            // aapt resource value: 0x7f0a031a
            public const int profile_percentage = 2131362586;
            
            // aapt resource value: 0x7f0a031b
            public const int profile_weight = 2131362587;
            
            // aapt resource value: 0x7f0a031c
            public const int program_items = 2131362588;
            
            // aapt resource value: 0x7f0a031d
            public const int progress = 2131362589;
            
            // aapt resource value: 0x7f0a031e
            public const int questionLabel = 2131362590;
            
            // aapt resource value: 0x7f0a031f
            public const int quote_card_author = 2131362591;
            
            // aapt resource value: 0x7f0a0320
            public const int quote_card_favorite_button = 2131362592;
            
            // aapt resource value: 0x7f0a0321
            public const int ratings = 2131362593;
            
            // aapt resource value: 0x7f0a0322
            public const int rating_star_1 = 2131362594;
            
            // aapt resource value: 0x7f0a0323
            public const int rating_star_2 = 2131362595;
            
            // aapt resource value: 0x7f0a0324
            public const int rating_star_3 = 2131362596;
            
            // aapt resource value: 0x7f0a0325
            public const int rating_star_4 = 2131362597;
            
            // aapt resource value: 0x7f0a0326
            public const int rating_star_5 = 2131362598;
            
            // aapt resource value: 0x7f0a0327
            public const int reasonsLayout = 2131362599;
            
            // aapt resource value: 0x7f0a0328
            public const int reasons_title = 2131362600;
            
            // aapt resource value: 0x7f0a0329
            public const int recipe_image = 2131362601;
            
            // aapt resource value: 0x7f0a032a
            public const int reminderInspirationTimetInput = 2131362602;
            
            // aapt resource value: 0x7f0a032b
            public const int reminderWorkoutTimetInput = 2131362603;
            
            // aapt resource value: 0x7f0a032c
            public const int removeIcon = 2131362604;
            
            // aapt resource value: 0x7f0a032d
            public const int retry_button = 2131362605;
            
            // aapt resource value: 0x7f0a032e
            public const int rightItem = 2131362606;
            
            // aapt resource value: 0x7f0a032f
            public const int save = 2131362607;
            
            // aapt resource value: 0x7f0a0330
            public const int saveButton = 2131362608;
            
            // aapt resource value: 0x7f0a0331
            public const int saveProfileButton = 2131362609;
            
            // aapt resource value: 0x7f0a0332
            public const int scrollableContentLayout = 2131362610;
            
            // aapt resource value: 0x7f0a0333
            public const int scrollview = 2131362611;
            
            // aapt resource value: 0x7f0a0334
            public const int searchButton = 2131362612;
            
            // aapt resource value: 0x7f0a0335
            public const int searchField = 2131362613;
            
            // aapt resource value: 0x7f0a0336
            public const int search_exercises = 2131362614;
            
            // aapt resource value: 0x7f0a0337
            public const int section_header = 2131362615;
            
            // aapt resource value: 0x7f0a0338
            public const int settingsSwitchInspirationReminder = 2131362616;
            
            // aapt resource value: 0x7f0a0339
            public const int settingsSwitchWorkoutReminder = 2131362617;
            
            // aapt resource value: 0x7f0a033a
            public const int shared_image = 2131362618;
            
            // aapt resource value: 0x7f0a033b
            public const int signInButton = 2131362619;
            
            // aapt resource value: 0x7f0a033c
            public const int signInText = 2131362620;
            
            // aapt resource value: 0x7f0a033d
            public const int simpleItemLayout = 2131362621;
            
            // aapt resource value: 0x7f0a033e
            public const int simple_card_item_bg_image = 2131362622;
            
            // aapt resource value: 0x7f0a033f
            public const int simple_card_item_content = 2131362623;
            
            // aapt resource value: 0x7f0a0340
            public const int simple_card_item_favorite_button = 2131362624;
            
            // aapt resource value: 0x7f0a0341
            public const int simple_item_button = 2131362625;
            
            // aapt resource value: 0x7f0a0342
            public const int simple_item_content = 2131362626;
            
            // aapt resource value: 0x7f0a0343
            public const int sourceButton = 2131362627;
            
            // aapt resource value: 0x7f0a0344
            public const int spinnerLocale = 2131362628;
            
            // aapt resource value: 0x7f0a0345
            public const int splashLogoText = 2131362629;
            
            // aapt resource value: 0x7f0a0346
            public const int sport_activity_seekBar = 2131362630;
            
            // aapt resource value: 0x7f0a0347
            public const int sport_activity_selection_bar_text = 2131362631;
            
            // aapt resource value: 0x7f0a0348
            public const int startWeight = 2131362632;
            
            // aapt resource value: 0x7f0a0349
            public const int startWeightChartTextView = 2131362633;
            
            // aapt resource value: 0x7f0a034a
            public const int startWeightDataChartTextView = 2131362634;
            
            // aapt resource value: 0x7f0a034b
            public const int startWeightDataTextView = 2131362635;
            
            // aapt resource value: 0x7f0a034c
            public const int startWeightSummaryLabel = 2131362636;
            
            // aapt resource value: 0x7f0a034d
            public const int startWeightTextView = 2131362637;
            
            // aapt resource value: 0x7f0a034e
            public const int start_program_button = 2131362638;
            
            // aapt resource value: 0x7f0a034f
            public const int start_workout_button = 2131362639;
            
            // aapt resource value: 0x7f0a0350
            public const int StatisticsTitle = 2131362640;
            
            // aapt resource value: 0x7f0a0351
            public const int stepNumberCircleText = 2131362641;
            
            // aapt resource value: 0x7f0a0352
            public const int structure_avatar_help_text = 2131362642;
            
            // aapt resource value: 0x7f0a0353
            public const int subheaderField = 2131362643;
            
            // aapt resource value: 0x7f0a0354
            public const int subheading = 2131362644;
            
            // aapt resource value: 0x7f0a0355
            public const int subHeading = 2131362645;
            
            // aapt resource value: 0x7f0a0356
            public const int submit = 2131362646;
            
            // aapt resource value: 0x7f0a0357
            public const int subtitle = 2131362647;
            
            // aapt resource value: 0x7f0a0358
            public const int subtitleLabel = 2131362648;
            
            // aapt resource value: 0x7f0a0359
            public const int supplement_button = 2131362649;
            
            // aapt resource value: 0x7f0a035a
            public const int supplement_icon = 2131362650;
            
            // aapt resource value: 0x7f0a035b
            public const int targetWeight = 2131362651;
            
            // aapt resource value: 0x7f0a035c
            public const int targetWeightDataChartTextView = 2131362652;
            
            // aapt resource value: 0x7f0a035d
            public const int targetWeightDataTextView = 2131362653;
            
            // aapt resource value: 0x7f0a035e
            public const int targetWeightSummaryLabel = 2131362654;
            
            // aapt resource value: 0x7f0a035f
            public const int task_capture = 2131362655;
            
            // aapt resource value: 0x7f0a0360
            public const int task_header = 2131362656;
            
            // aapt resource value: 0x7f0a0361
            public const int task_save = 2131362657;
            
            // aapt resource value: 0x7f0a0362
            public const int task_upload = 2131362658;
            
            // aapt resource value: 0x7f0a0363
            public const int textCarbs = 2131362659;
            
            // aapt resource value: 0x7f0a0364
            public const int textFat = 2131362660;
            
            // aapt resource value: 0x7f0a0365
            public const int textLabel = 2131362661;
            
            // aapt resource value: 0x7f0a0366
            public const int textProt = 2131362662;
            
            // aapt resource value: 0x7f0a0367
            public const int textViewModalHeading = 2131362663;
            
            // aapt resource value: 0x7f0a0368
            public const int textViewModalSubline = 2131362664;
            
            // aapt resource value: 0x7f0a0369
            public const int textViewSettingsAccountHeading = 2131362665;
            
            // aapt resource value: 0x7f0a036a
            public const int textViewSettingsChangePassword = 2131362666;
            
            // aapt resource value: 0x7f0a036b
            public const int textViewSettingsDeleteUser = 2131362667;
            
            // aapt resource value: 0x7f0a036c
            public const int textViewSettingsLogout = 2131362668;
            
            // aapt resource value: 0x7f0a036d
            public const int textViewSettingsNoteficationHeading = 2131362669;
            
            // aapt resource value: 0x7f0a036e
            public const int textViewSettingsSettingsHeading = 2131362670;
            
            // aapt resource value: 0x7f0a036f
            public const int textViewSettingsSyncDataHeading = 2131362671;
            
            // aapt resource value: 0x7f0a0370
            public const int text_amount = 2131362672;
            
            // aapt resource value: 0x7f0a0371
            public const int text_count = 2131362673;
            
            // aapt resource value: 0x7f0a0372
            public const int text_description = 2131362674;
            
            // aapt resource value: 0x7f0a0373
            public const int text_equipment = 2131362675;
            
            // aapt resource value: 0x7f0a0374
            public const int text_feedback = 2131362676;
            
            // aapt resource value: 0x7f0a0375
            public const int text_ingredients = 2131362677;
            
            // aapt resource value: 0x7f0a0376
            public const int text_intro = 2131362678;
            
            // aapt resource value: 0x7f0a0377
            public const int text_meals = 2131362679;
            
            // aapt resource value: 0x7f0a0378
            public const int text_name = 2131362680;
            
            // aapt resource value: 0x7f0a0379
            public const int text_processes = 2131362681;
            
            // aapt resource value: 0x7f0a037a
            public const int text_view_category_name = 2131362682;
            
            // aapt resource value: 0x7f0a037b
            public const int text_view_number_id = 2131362683;
            
            // aapt resource value: 0x7f0a037c
            public const int text_view_reason_text = 2131362684;
            
            // aapt resource value: 0x7f0a037d
            public const int TimeValue = 2131362685;
            
            // aapt resource value: 0x7f0a037e
            public const int titleLabel = 2131362686;
            
            // aapt resource value: 0x7f0a037f
            public const int TodayIndex = 2131362687;
            
            // aapt resource value: 0x7f0a0380
            public const int todaysPlanTitle = 2131362688;
            
            // aapt resource value: 0x7f0a0381
            public const int toolbarBackButton = 2131362689;
            
            // aapt resource value: 0x7f0a0382
            public const int TordeVo = 2131362690;
            
            // aapt resource value: 0x7f0a0383
            public const int TotalWorkout = 2131362691;
            
            // aapt resource value: 0x7f0a0384
            public const int TrainingButton = 2131362692;
            
            // aapt resource value: 0x7f0a0385
            public const int usage_notes = 2131362693;
            
            // aapt resource value: 0x7f0a0386
            public const int UserAvatar = 2131362694;
            
            // aapt resource value: 0x7f0a0387
            public const int vertical_line = 2131362695;
            
            // aapt resource value: 0x7f0a0388
            public const int video_thumbnail = 2131362696;
            
            // aapt resource value: 0x7f0a0389
            public const int view_line = 2131362697;
            
            // aapt resource value: 0x7f0a038a
            public const int waist = 2131362698;
            
            // aapt resource value: 0x7f0a038b
            public const int waistSection = 2131362699;
            
            // aapt resource value: 0x7f0a038c
            public const int waistTarget = 2131362700;
            
            // aapt resource value: 0x7f0a038d
            public const int waist_goal_text = 2131362701;
            
            // aapt resource value: 0x7f0a038e
            public const int waist_hip_ratio_goal_text = 2131362702;
            
            // aapt resource value: 0x7f0a038f
            public const int waist_hip_ratio_layout = 2131362703;
            
            // aapt resource value: 0x7f0a0390
            public const int waist_layout = 2131362704;
            
            // aapt resource value: 0x7f0a0391
            public const int waist_profile = 2131362705;
            
            // aapt resource value: 0x7f0a0392
            public const int weightShareButton = 2131362706;
            
            // aapt resource value: 0x7f0a0393
            public const int weight_data_container = 2131362707;
            
            // aapt resource value: 0x7f0a0394
            public const int WorkoutExerciseTile = 2131362708;
            
            // aapt resource value: 0x7f0a0395
            public const int WorkoutList = 2131362709;
            
            // aapt resource value: 0x7f0a0396
            public const int workout_intensity = 2131362710;
            
            // aapt resource value: 0x7f0a0397
            public const int workout_time = 2131362711;
            
            // aapt resource value: 0x7f0a0398
            public const int work_activity_seekBar = 2131362712;
            
            // aapt resource value: 0x7f0a0399
            public const int work_activity_selection_bar_text = 2131362713;
            
            // aapt resource value: 0x7f0a039a
            public const int yesButton = 2131362714;
            
            static Id() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id() {
            }
        }
        
        public partial class Integer {
            
            // aapt resource value: 0x7f0b0000
            public const int abc_config_activityDefaultDur = 2131427328;
            
            // aapt resource value: 0x7f0b0001
            public const int abc_config_activityShortDur = 2131427329;
            
            // aapt resource value: 0x7f0b0002
            public const int app_bar_elevation_anim_duration = 2131427330;
            
            // aapt resource value: 0x7f0b0003
            public const int bottom_sheet_slide_duration = 2131427331;
            
            // aapt resource value: 0x7f0b0004
            public const int cancel_button_image_alpha = 2131427332;
            
            // aapt resource value: 0x7f0b0005
            public const int config_tooltipAnimTime = 2131427333;
            
            // aapt resource value: 0x7f0b0006
            public const int design_snackbar_text_max_lines = 2131427334;
            
            // aapt resource value: 0x7f0b0007
            public const int design_tab_indicator_anim_duration_ms = 2131427335;
            
            // aapt resource value: 0x7f0b0008
            public const int google_play_services_version = 2131427336;
            
            // aapt resource value: 0x7f0b0009
            public const int hide_password_duration = 2131427337;
            
            // aapt resource value: 0x7f0b000a
            public const int mtrl_btn_anim_delay_ms = 2131427338;
            
            // aapt resource value: 0x7f0b000b
            public const int mtrl_btn_anim_duration_ms = 2131427339;
            
            // aapt resource value: 0x7f0b000c
            public const int mtrl_chip_anim_duration = 2131427340;
            
            // aapt resource value: 0x7f0b000d
            public const int mtrl_tab_indicator_anim_duration_ms = 2131427341;
            
            // aapt resource value: 0x7f0b000e
            public const int show_password_duration = 2131427342;
            
            // aapt resource value: 0x7f0b000f
            public const int status_bar_notification_info_maxnum = 2131427343;
            
            static Integer() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer() {
            }
        }
        
        public partial class Interpolator {
            
            // aapt resource value: 0x7f0c0000
            public const int mtrl_fast_out_linear_in = 2131492864;
            
            // aapt resource value: 0x7f0c0001
            public const int mtrl_fast_out_slow_in = 2131492865;
            
            // aapt resource value: 0x7f0c0002
            public const int mtrl_linear = 2131492866;
            
            // aapt resource value: 0x7f0c0003
            public const int mtrl_linear_out_slow_in = 2131492867;
            
            static Interpolator() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Interpolator() {
            }
        }
    }
}
#pragma warning restore 1591
