// Stand-in for DevComponents DotNetBar, a commercial Windows Forms control suite that no package
// registry serves. The program's files name its namespace in a using directive but call none of
// its members, so the empty namespace is all that stands here.
namespace DevComponents.DotNetBar
{
}
