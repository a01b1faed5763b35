// Stands in for A* Pathfinding Project's Pathfinding.RichAI (the car movement script): the same
// straight-line mover as AIPath here, so a PathfindSimple's Ai may point at it.
namespace Pathfinding
{
    public class RichAI : AIPath { }
}
