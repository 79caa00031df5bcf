// Stand-in for the .NET Compact Framework's Microsoft.WindowsCE.Forms: Form1 names the namespace
// and calls nothing in it, so the namespace alone is declared here.
namespace Microsoft.WindowsCE.Forms
{
}
