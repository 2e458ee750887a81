global using CollectInfoEvent = CollectEventTypes.EventTypes;

using UnityEngine;

namespace CollectEventTypes
{
    /// <summary>
    /// The game's analytics: each event is written to the log as one line.
    /// </summary>
    public class EventTypes
    {
        public enum EventType
        {
            Aircraft_Buy,
            DoubleCoin_Buy,
            DoubleScore_Buy,
            GameGuide,
            Gift_CharactersGift,
            Gift_Discount,
            Gift_DoubleCoin,
            Gift_FourStarGift,
            Gift_NewPlayerGift,
            Gift_OneKeyFullLevel,
            Gift_OneKeyFullPet,
            Gift_PassGift,
            Gift_Reborn,
            Gift_ThreeStarGift,
            Guide,
            Level_,
            Magnet_Buy,
            Player_Upgrade,
            Player_WakeUp,
            ProtectShield_Buy,
            Reward_MonthCard,
            Strength_Buy,
            SuperPower_Buy,
        }

        /// <summary>
        /// A gift box event: shown, auto-opened, clicked or paid.
        /// </summary>
        public static void SendGiftEvent(EventType eventType, GiftEventType giftEventType, params string[] args)
        {
            Debug.Log("Event " + eventType + " " + giftEventType + Join(args));
        }

        /// <summary>
        /// args are key, value pairs.
        /// </summary>
        public static void SendEvent(EventType eventType, params string[] args)
        {
            Debug.Log("Event " + eventType + Join(args));
        }

        /// <summary>
        /// The first arg is appended to the event name (Level_3), the rest are key, value pairs.
        /// </summary>
        public static void SendEventWithCount(EventType eventType, params string[] args)
        {
            Debug.Log("Event " + eventType + string.Join(" ", args));
        }

        public static void FinishLevel(int level)
        {
            Debug.Log("Event FinishLevel " + level);
        }

        public static void FailLevel(int level)
        {
            Debug.Log("Event FailLevel " + level);
        }

        private static string Join(string[] args)
        {
            return args.Length == 0 ? string.Empty : " " + string.Join(" ", args);
        }
    }
}
