// Stand-in for the DOTween plug-in's namespace, not the plug-in: GameLogicScript names it and uses
// nothing in it.
namespace DG.Tweening
{
}
