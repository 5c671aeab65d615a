// Namespaces Belmeza.Basics and Belmeza.Basics.DirectMedia.Document(.Access): two portal post-its
// import them and name them in aliases they never use; they hold no type the program uses.
namespace Belmeza.Basics.DirectMedia.Document.Access
{
}
