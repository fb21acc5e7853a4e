// Stand-in for Unity's Java bridge and the game's Android activity: exitGame ends the engine's frame loop;
// buyItemN and buyTime go to a billing stand-in that answers unpaid. Only a test's own call sets Billing.paid.
namespace UnityEngine {
	public static class Billing {
		public static bool paid;
	}

	public class AndroidJavaObject {
		public void Call(string methodName){
			if (methodName == "exitGame") {
				Engine.Quit();
				return;
			}
			Debug.Log("billing " + methodName + (Billing.paid ? ": paid" : ": unpaid"));
			if (Billing.paid) {
				GameObject.Find("AndroidManager").SendMessage(methodName == "buyTime" ? "buyTimeSucceed" : methodName.Replace("buyItem", "buyCoin") + "Succeed");
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className){
		}
		public T GetStatic<T>(string fieldName) where T : new(){
			return new T();
		}
	}
}
