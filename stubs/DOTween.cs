// Stand-in for the DOTween tweening library: src/ only names its namespace, so the namespace is all
// there is.
namespace DG.Tweening { }
