// Engine stand-in: UnityScript's Array, the type of BtnCtrlParent.addListener's parameter; nothing reads it.
namespace UnityScript.Lang {
	public class Array {}
}
