using System;
using System.Threading;
using RALRENOR.NavalWar.NWComms.Entities;
using RALRENOR.NavalWar.NWComms.GameConstants;
using RALRENOR.NavalWar.NWData.Ai;
using RALRENOR.NavalWar.NWData.GamePlay;

namespace RALRENOR.NavalWar.NWData
{
    /// <summary>
    /// The server library's shared state: the game data, the game being played, the log, ids
    /// and the dice.
    /// </summary>
    public class GameManager
    {
        static readonly GameManager _Instance = new GameManager();

        int _LastId;

        public static GameManager Instance
        {
            get { return _Instance; }
        }

        public GameData GameData { get; } = new GameData();

        /// <summary>The game being played; null between games.</summary>
        public Game Game { get; private set; }

        public Logger Log { get; } = new Logger();

        #region Game

        public void SetGame(Game game)
        {
            Game = game;
        }

        /// <summary>Ends the game's loop.</summary>
        public void TerminateGame()
        {
            Game game = Game;
            if (game != null)
            {
                game.Terminate();
            }
        }

        /// <summary>Forgets the game and the effects in its world; the game data stays loaded.</summary>
        public void ResetAll()
        {
            Game = null;
            BlackboardController.Objects.Clear();
        }

        /// <summary>A new id, unique among all the objects of the server.</summary>
        public string GetNewId()
        {
            return Interlocked.Increment(ref _LastId).ToString();
        }

        public WeaponClass GetWeaponClassById(string weaponClassId)
        {
            return GameData.GetWeaponClassById(weaponClassId);
        }

        public string GetJammingNameFromSpecialOrder(SpecialOrders specialOrders)
        {
            switch (specialOrders)
            {
                case SpecialOrders.JamRadar:
                    return "radar jamming";
                case SpecialOrders.JamCommunications:
                    return "communications jamming";
                case SpecialOrders.DistortRadar:
                    return "chaff";
            }
            return specialOrders.ToString();
        }

        #endregion

        #region Dice

        /// <summary>True with the chance (percent).</summary>
        public bool ThrowDice(double percent)
        {
            return Random.Shared.NextDouble() * 100.0 < percent;
        }

        /// <summary>True with the chance (percent per minute of game time) over the time.</summary>
        public bool ThrowDiceTime(double deltaGameTimeSec, double percentPerMinute)
        {
            double chance = Math.Min(1.0, Math.Max(0.0, percentPerMinute / 100.0));
            return Random.Shared.NextDouble() < 1.0 - Math.Pow(1.0 - chance, deltaGameTimeSec / 60.0);
        }

        /// <summary>A whole number from 0 up to (not including) max.</summary>
        public int GetRandomNumber(int max)
        {
            return max <= 0 ? 0 : Random.Shared.Next(max);
        }

        /// <summary>The damage of a hit: from half the weapon's damage up to all of it.</summary>
        public int GetDamageHitpoints(int maxHitpoints)
        {
            return maxHitpoints <= 0 ? 0 : Random.Shared.Next(maxHitpoints / 2, maxHitpoints) + 1;
        }

        #endregion
    }
}
