// The maker's JSON helpers. MusicSelect imports the namespace and uses nothing from it.
namespace PT_Json
{
}
