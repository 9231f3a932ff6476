/*
 * Runs a yes/no questionnaire that shows one question at a time, where each answer comes from the
 * yes and no buttons or from a horizontal swipe on the card area. OnCreate loads every question
 * from the user service. Each answer then passes through three steps: StoreAnswerAsync records it,
 * NextQuestion plays the card animation, and LoadDataOrFinishAsync either shows the next question
 * or leaves the screen. LoadQuestion sets _nextAvailable, and those steps read it to decide when
 * the collected answers are saved and where to navigate. In edit mode only the question at the
 * passed index is answered before the profile section opens again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using TelriRel.Droid.Activities;
using Telrador.Common.Models.Domain.QuestionsAndReasons;
using Telrador.Common.Models.Users;
using Telrador.Common.Services.Interfaces;
using Telrador.Core.QuestionsAndReasons;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TinyIoC;

namespace TelriRel.Droid.Activities
{
    [Activity(Theme = "@style/Theme.NoHeader", Icon = "@mipmap/icon", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class QuestionnaireActivity : BaseActivity, GestureDetector.IOnGestureListener, View.IOnTouchListener
    {
        /// <summary>
        /// Receives every touch on the card area through OnTouch and reports flings back to
        /// OnFling.
        /// </summary>
        private GestureDetector _gestureDetector;
        /// <summary>
        /// Holds the answers collected during this run; the whole list is saved in one call when
        /// the last question, or the single edited one, is answered.
        /// </summary>
        private List<UserAnswerBindingDTO> _answersDTO = new List<UserAnswerBindingDTO>();
        /// <summary>
        /// Set once the final save starts, so later taps and swipes record nothing more.
        /// </summary>
        private bool _hasFinished;
        private bool _isEditAction;
        private bool _isLoading;
        private LinearLayout _itemLayout;
        /// <summary>
        /// True while the current question is not the last one, so answering it moves on instead of
        /// finishing.
        /// </summary>
        private bool _nextAvailable;
        private int _questionCount;
        private List<Question> _questionList = new List<Question>();
        private int _questionIndex = 0;
        private List<Guid> _selectedReasons = new List<Guid>();
        /// <summary>
        /// Minimum horizontal travel, in pixels, between the down and up points for a fling to
        /// count as an answer.
        /// </summary>
        private int _swipeRegisterThreshold = 150;
        private IUserService _userService { get; set; }

        public QuestionnaireActivity()
        {
            _userService = TinyIoCContainer.Current.Resolve<IUserService>();
        }

        public bool OnDown(MotionEvent e)
        {
            // Returning true lets the detector keep tracking the gesture; without it OnFling would
            // not be reported.
            return true;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // Example: a swipe from x=400 to x=200 gives rightToLeft=200, which is over 150, so
            // wentLeft is true; the stored answer is wentRight, that is no, and the card animates
            // left, the same as the no button.
            float rightToLeft = e1.GetX() - e2.GetX();
            float leftToRight = e2.GetX() - e1.GetX();
            bool wentRight = leftToRight > _swipeRegisterThreshold;
            bool wentLeft = rightToLeft > _swipeRegisterThreshold;
            if (!_isLoading && _questionCount > 0 && (wentLeft || wentRight))
            {
                _isLoading = true;
                if (!_hasFinished)
                {
                    // These tasks are not awaited. StoreAnswerAsync gets the index by value and
                    // adds its answer before its first await, so the later increment in
                    // LoadDataOrFinishAsync cannot change which question is answered.
                    _ = StoreAnswerAsync(wentRight, _questionIndex);
                    NextQuestion(wentLeft);
                    _ = LoadDataOrFinishAsync();
                }
                _isLoading = false;
            }
            return true;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            return true;
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        public bool OnSingleTapUp(MotionEvent e)
        {
            return true;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Returning true consumes the touch, so the layout keeps receiving the rest of the
            // gesture.
            _gestureDetector.OnTouchEvent(e);
            return true;
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AttachComponentsLoader();

            int? questionIndex;

            // A missing or empty QuestionIndex extra leaves the index null, which becomes 0 below,
            // so the questionnaire starts at the first question.
            if (string.IsNullOrEmpty(Intent.GetStringExtra("QuestionIndex")))
                questionIndex = null;
            else questionIndex = int.Parse(Intent.GetStringExtra("QuestionIndex"));

            _isEditAction = !string.IsNullOrEmpty(Intent.GetStringExtra("Edit"));
            _questionIndex = questionIndex.GetValueOrDefault();
            _gestureDetector = new GestureDetector(this);
            var inflater = LayoutInflater;

            SetContentView(Resource.Layout.questionnaire);

            var titleLabel = FindViewById<TextView>(Resource.Id.titleLabel);
            var subtitleLabel = FindViewById<TextView>(Resource.Id.subtitleLabel);
            var yesButton = FindViewById<Button>(Resource.Id.yesButton);
            var noButton = FindViewById<Button>(Resource.Id.noButton);
            _itemLayout = FindViewById<LinearLayout>(Resource.Id.itemLayout);

            var subheadingLabels = new List<TextView>
            {
                subtitleLabel
            };
            var buttonLabels = new List<TextView>
            {
                titleLabel,
                yesButton,
                noButton
            };

            _base.SetHeadingTypeFace(subheadingLabels, buttonLabels);

            _itemLayout.SetOnTouchListener(this);
            var user = await _userService.GetStoredUserAsync();
            // The question list is loaded before the buttons are wired and before LoadQuestion,
            // which indexes into it.
            _questionList = await _userService.GetAllQuestionsAsync();

            _questionCount = _questionList.Count;
            // Yes animates the card right and no animates it left, the same directions a swipe
            // that way uses.
            yesButton.Click += async (a, c) =>
            {
                _isLoading = true;
                if (!_hasFinished)
                {
                    await StoreAnswerAsync(true, _questionIndex);
                    NextQuestion(false);
                    await LoadDataOrFinishAsync();
                }
                _isLoading = false;
            };
            noButton.Click += async (a, c) =>
            {
                _isLoading = true;
                if (!_hasFinished)
                {
                    await StoreAnswerAsync(false, _questionIndex);
                    NextQuestion(true);
                    await LoadDataOrFinishAsync();
                }
                _isLoading = false;
            };

            LoadQuestion();
        }

        private async Task LoadDataOrFinishAsync()
        {
            // _nextAvailable was set by LoadQuestion for the question just answered, before the
            // index moves on; an edit closes after its one answer.
            if (_nextAvailable && !_isEditAction)
            {
                _questionIndex = _questionIndex + 1;
                LoadQuestion();
            }
            else if (!_nextAvailable && !_isEditAction)
            {
                // Reached after the last question of a normal run, once StoreAnswerAsync has
                // started saving.
                var intent = new Intent(this, typeof(ProfileSetupSuccessActivity));
                StartActivity(intent);
                Finish();
            }
            else if (_isEditAction)
            {
                var intent = new Intent(this, typeof(ProfileSectionActivity));
                StartActivity(intent);
                Finish();
            }
        }

        private void LoadQuestion()
        {
            // With 5 questions, index 3 gives 3 < 4, which is true, so another question follows;
            // index 4 gives false and marks the last question.
            _nextAvailable = _questionIndex < _questionCount - 1;
            _itemLayout.RemoveAllViews();
            var newItem = LayoutInflater.Inflate(Resource.Layout.next_question, _itemLayout, false);
            var questionLabel = newItem.FindViewById<TextView>(Resource.Id.questionLabel);
            var question = _questionList[_questionIndex];
            questionLabel.Text = question.Text;
            var headingLabels = new List<TextView>
            {
                questionLabel
            };
            _base.SetHeadingTypeFace(headingLabels);
            _itemLayout.AddView(newItem);
        }

        private void NextQuestion(bool left)
        {
            var animationId = left ? Resource.Animation.leftCardTransition : Resource.Animation.rightCardTransition;

            var animation = AnimationUtils.LoadAnimation(this, animationId);

            var cardView = FindViewById<CardView>(Resource.Id.cardView);

            cardView.StartAnimation(animation);
        }

        private async Task StoreAnswerAsync(bool answer, int questionIndex)
        {
            var questionId = _questionList[questionIndex].Id;

            var answerDTO = new UserAnswerBindingDTO
            {
                ReferenceId = questionId,
                Answer = answer
            };

            _answersDTO.Add(answerDTO);

            // Saving waits for the last question or the single edited one, so one call sends every
            // answer gathered in this run.
            if (!_nextAvailable || _isEditAction)
            {
                _hasFinished = true;
                await _userService.SaveUserQuestionAnswersAsync(_answersDTO);
            }
        }
    }
}
