using myTasks.Models;

namespace myTasks.Tiles
{
    /// <summary>
    /// The front of a task's own tile: the same face as the back of the main tile
    /// </summary>
    public class SecondaryFront : TileBack
    {
        /// <summary>
        /// Adds nothing: the tile face is TileBack's for this task.
        /// </summary>
        public SecondaryFront(Task task) : base(task)
        {
        }
    }
}
