// The maker's library (written from its callers): the callback type and the game's language type.
namespace PelbeLor
{
	public delegate void VoidCallback();
}

namespace PelbeLor.Library.Language
{
	public enum LanguageType { kEnglish, kKorean }
}
