/*
 * Boot types a duration into the main menu's hour, minute and second fields, each followed by the
 * setter message the field sends. The tests then check the stored start time and its save, and run
 * the countdown the start button begins. The countdown is traced through the bomb's stage events,
 * the timer text, pause and resume, and the finale and time-up panel after zero.
 */
using TMPro;
using UnityEngine;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// The timer on the host's placeholder scene: its duration from the main menu's input fields, and the
    /// countdown the start button begins, driven as the buttons and fields do.
    /// </summary>
    [Collection("Player")]
    public class TimerTests : SdkTestBase
    {
        /// <summary>
        /// Prefix for ES2 paths; joined with a tag name, it reads one saved value.
        /// </summary>
        private const string File = "saveData.txt?tag=";

        private static GameObject Find(string name)
        {
            return GameObject.Find(name);
        }

        private static TMP_InputField Field(string unit)
        {
            return Find("TextMeshPro - InputField_" + unit).GetComponent<TMP_InputField>();
        }

        /// <summary>Boots the scene and types the duration into the fields, each ending its edit.</summary>
        private static TimeManager Boot(string hours, string minutes, string seconds)
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            var manager = Find("GameManager");
            Field("Hours").text = hours;
            manager.SendMessage("SetHoursFromInput");
            Field("Minutes").text = minutes;
            manager.SendMessage("SetMinutesFromInput");
            Field("Seconds").text = seconds;
            manager.SendMessage("SetSecondsFromInput");
            return manager.GetComponent<TimeManager>();
        }

        [Fact]
        public void InputFieldsSetTheStartTimeSaveItAndPopulateShowsIt()
        {
            var time = Boot("01", "75", "05");

            // 75 minutes is clamped to 59 and written back into the field, so the total is 3600 +
            // 59 × 60 + 5 = 7145 seconds.
            Assert.Equal("59", Field("Minutes").text);
            Assert.Equal(new[] { 1, 59, 5 }, new[] { time.start_hours, time.start_minutes, time.start_seconds });
            Assert.Equal(3600 + 59 * 60 + 5, time.start_total_seconds);
            Assert.Equal(new[] { 1, 59, 5 }, new[] { ES2.Load<int>(File + "hoursInput"), ES2.Load<int>(File + "minutesInput"), ES2.Load<int>(File + "secondsInput") });

            Field("Hours").text = Field("Minutes").text = Field("Seconds").text = string.Empty;
            // With the fields cleared, PopulateTimerInputFields refills them from the stored
            // values without leading zeros, "1" rather than "01".
            time.PopulateTimerInputFields();
            Assert.Equal(new[] { "1", "59", "5" }, new[] { Field("Hours").text, Field("Minutes").text, Field("Seconds").text });
        }

        [Fact]
        public void CountdownSendsNineStageEventsPausesResumesAndAtZeroPlaysTheFinaleAndTheTimeUpPopup()
        {
            var time = Boot("0", "0", "9");
            var bomb = Find("Bomb_01").GetComponent<MELNEVIK_CharacterController>();
            Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
            // Starting moves the bomb onto the timer screen's locator.
            Assert.Same(Find("CharacterLocator_TimerScreen").transform, bomb.transform.parent);

            PlayerHost.Run(3.5f);
            // A 9-second run is on event 3 at 3.5 seconds, matching one stage per second. The 5.5
            // seconds left show as 00:00:05.
            Assert.Equal(3, bomb.currentCharacterEvent);
            Assert.Equal("00:00:05", time.mainTimerTextComp.text);
            time.PauseTime();
            // Five paused seconds leave both the stage and the remaining 5.5 seconds untouched.
            PlayerHost.Run(5f);
            Assert.Equal(3, bomb.currentCharacterEvent);
            Assert.Equal(5.5f, time.remaining_total_seconds, 2);
            time.UnPauseTime();

            // 3.5 + 5.7 = 9.2 running seconds passes zero. That brings the ninth event, stops the
            // timers and plays death_01, while the time-up panel appears only 5 seconds later.
            PlayerHost.Run(5.7f);
            Assert.Equal(9, bomb.currentCharacterEvent);
            Assert.False(time.allowTimers);
            Assert.Equal("00:00:00", time.mainTimerTextComp.text);
            Assert.Null(Find("TimerText"));
            Assert.Equal("death_01", bomb.mySkeletonComponent.AnimationName);
            Assert.Null(Find("Panel_TimeUp"));
            PlayerHost.Run(5f);
            Assert.False(bomb.GetComponent<MeshRenderer>().enabled);
            Assert.True(Find("FallingDebris").GetComponent<Rigidbody2D>().simulated);
            Assert.NotNull(Find("Panel_TimeUp"));
        }

        [Fact]
        public void ClearedFieldsCountAsZeroAndAZeroLengthRunStillEndsInTheFinale()
        {
            // Empty fields are read as 0 everywhere, including the saved minutes. A 0-second run
            // still reaches the death animation within half a second.
            var time = Boot(string.Empty, string.Empty, string.Empty);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { time.start_hours, time.start_minutes, time.start_seconds, time.start_total_seconds });
            Assert.Equal(0, ES2.Load<int>(File + "minutesInput"));

            Find("Button_Start").SendMessage("ChooseTimerOrUnlocks");
            PlayerHost.Run(0.5f);
            Assert.True(time.death_event_complete);
            Assert.Equal("death_01", Find("Bomb_01").GetComponent<MELNEVIK_CharacterController>().mySkeletonComponent.AnimationName);
        }
    }
}
