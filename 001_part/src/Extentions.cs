// The maker's extension methods. RecipeList imports the namespace and uses nothing from it.
namespace Extentions
{
}
