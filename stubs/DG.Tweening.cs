// Stand-in for DOTween (DG.Tweening): only its namespace, which the project names and calls nothing of.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
