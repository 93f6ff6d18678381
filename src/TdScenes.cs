/*
 * Static helpers for TalkingData game analytics. TopOnManager.Init sets Td_appId and Td_channelId
 * and then calls init, which starts the SDK with them and registers an anonymous profile keyed by
 * the device ID. event_lv turns a level state into a mission begin, complete or fail event, and
 * event_custom and event_dic send named events.
 */
using System.Collections.Generic;
using UnityEngine;


	public class TdScenes : MonoBehaviour {

		public const int LV_BEGIN =0;
		public const int LV_COMPLET =1;
		public const int LV_FAILED = 2;

		// Use this for initialization
		void Start () {
		}
		// Update is called once per frame
		void Update () {
		}

		public static void init() {
			Debug.Log("Unity SDK  init begin ");
			TalkingDataGA.OnStart(TopOnManager.Td_appId, TopOnManager.Td_channelId);
			Debug.Log("Unity SDK  init completed ");

			TDGAProfile profile = TDGAProfile.SetProfile (TalkingDataGA.GetDeviceId ());
			profile.SetProfileType (ProfileType.ANONYMOUS);

		}

		/** 1. 进入关卡时调用 */
		public static void event_lv(int state = 0, string missionId = "", string cause = "") {
			// Any state other than the three LV_ constants falls to default and sends nothing, so
			// event_lv() with no arguments reports LV_BEGIN for an empty mission ID.
			switch (state) {
			case LV_BEGIN:
				TDGAMission.OnBegin(missionId);
				Debug.Log("Unity SDK  event_lv OnBegin: " + missionId);
				break;
			case LV_COMPLET:
				TDGAMission.OnCompleted(missionId);
				Debug.Log("Unity SDK  event_lv OnCompleted: " + missionId);
				break;
			case LV_FAILED:
				TDGAMission.OnFailed(missionId, cause);
				Debug.Log("Unity SDK  event_lv OnCompleted " + missionId + " cause: " + cause);
				break;
			default:
				break;
			}
		}


		/** 4. 自定义事件 */

		public static void event_custom(string _eventId = "", string _key = "set", string _value = "1") {
			// With the defaults, event_custom("x") sends event x with the single parameter set =
			// "1".
			Dictionary< string, object > parameters = new Dictionary< string, object >(){
				{_key, _value} 
			};
			TalkingDataGA.OnEvent(_eventId, parameters);
		}

		public static void event_dic(string _eventId, Dictionary< string, object > parameters) {
			TalkingDataGA.OnEvent(_eventId, parameters);
		}
}
