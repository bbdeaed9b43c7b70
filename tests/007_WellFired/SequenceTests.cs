/*
 * Adds events to the bomb's death sequence at chosen times, plays it and checks over time what
 * those events and the sequence's own events have done. Boot builds the scene and returns the
 * sequencer. Add makes each extra event a child of it with its fire time.
 */
using System.Reflection;
using UnityEngine;
using WellFired;
using Xunit;
using Scene = Host.Scene;

namespace Tests.Sdk
{
    /// <summary>
    /// Job 12: the game's uSequencer events fired by the bomb's death sequence as it plays.
    /// </summary>
    [Collection("Player")]
    public class SequenceTests : SdkTestBase
    {
        private static USSequencer Boot()
        {
            Scene.Build(new string[0]);
            PlayerHost.Run(1f);
            return GameObject.Find("Sequence_BombDeath").GetComponent<USSequencer>();
        }

        private static T Add<T>(USSequencer sequence, float fireTime) where T : USEventBase
        {
            var e = new GameObject(typeof(T).Name).AddComponent<T>();
            // Passing false keeps the event's local transform as created, now relative to the
            // sequence.
            e.transform.SetParent(sequence.transform, false);
            e.FireTime = fireTime;
            return e;
        }

        [Fact]
        public void SendsItsMessagesSpawnsAndStops()
        {
            var sequence = Boot();
            var efe = GameObject.Find("EFE_Base").GetComponent<EFE_Base>();
            var game = GameObject.Find("GameManager").GetComponent<GlobalFunctions>();
            var particle = game.starPrefab.GetComponent<StarForce>().starParticle;
            var locator = GameObject.Find("CharacterLocator_MenuScreen").transform;
            locator.position = new Vector3(1, 2, 0);
            var spawn = Add<USSpawnPrefabEvent>(sequence, 0.5f);
            spawn.spawnPrefab = particle;
            spawn.spawnTransform = locator;
            Add<USStopSequenceEvent>(sequence, 1f).sequence = sequence;

            sequence.Play();
            PlayerHost.Run(0.2f);
            // At 0.2 seconds the sequence's own events have already hidden the bomb and turned on
            // the debris physics, while the spawn at 0.5 has not fired yet.
            Assert.False(GameObject.Find("Bomb_01").GetComponent<MeshRenderer>().enabled);
            Assert.True(game.fallingDebris.GetComponent<Rigidbody2D>().simulated);
            Assert.Null(GameObject.Find("StarParticle(Clone)"));
            PlayerHost.Run(0.4f);
            Assert.Equal(new Vector3(1, 2, 0), GameObject.Find("StarParticle(Clone)").transform.position);
            PlayerHost.Run(0.5f);
            // The stop event at 1 second halts the sequence and resets its running time to 0. The
            // time-up panel then never opens, even 3 seconds later.
            Assert.False(sequence.IsPlaying);
            Assert.Equal(0f, sequence.RunningTime);
            PlayerHost.Run(3f);
            Assert.False(efe.panelList[8].activeSelf);
        }

        [Fact]
        public void StopAndSkipStopsAndFiresTheEventAtItsTime()
        {
            var sequence = Boot();
            var skip = Add<USStopAndSkipToTimeSequenceEvent>(sequence, 0.5f);
            // The target sequence and skip time are private fields set by reflection. If either
            // were renamed, GetField would return null and the test would throw.
            typeof(USStopAndSkipToTimeSequenceEvent).GetField("sequence", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(skip, sequence);
            typeof(USStopAndSkipToTimeSequenceEvent).GetField("timeToSkipTo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(skip, 3f);

            sequence.Play();
            PlayerHost.Run(0.6f);
            Assert.False(sequence.IsPlaying);
            // The sequence is stopped at 0.5 with its running time set to 3. The open time-up
            // panel shows that events up to 3 seconds fired during the skip.
            Assert.Equal(3f, sequence.RunningTime);
            Assert.True(GameObject.Find("EFE_Base").GetComponent<EFE_Base>().panelList[8].activeSelf);
        }
    }
}
