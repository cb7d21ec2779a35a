/*
 * Keeps the phone's live tiles in step with the tasks. The main tile shows the active task count
 * on its front and the first active task on its back. Each pinned task gets a secondary tile whose
 * navigation URI carries the task Id. Finding, creating and deleting those tiles all rely on
 * building that URI with the same format string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Phone.Shell;
using Telerik.Windows.Controls;
using myTasks.Models;
using myTasks.Tiles;

namespace myTasks.Helpers
{
    public class TilesHelper
    {
        public static void UpdateMainTile()
        {
            // On Windows Phone, ActiveTiles lists the application tile first, pinned or not, so
            // First finds it.
            ShellTile mainTile = ShellTile.ActiveTiles.First();

            DataService dataService = new DataService();
            int countTasks = dataService.CountActiveTasks();
            Task lastTask = dataService.GetActiveTasks().FirstOrDefault();

            // The front shows at most two digits; for example, 150 active tasks display as 99.
            countTasks = countTasks > 99 ? 99 : countTasks;

            RadExtendedTileData extendedData = new RadExtendedTileData();
            extendedData.VisualElement = new TileFront(countTasks);
            // With no active tasks, the back face is left null.
            extendedData.BackVisualElement = lastTask != null ? new TileBack(lastTask) : null;

            LiveTileHelper.UpdateTile(mainTile, extendedData);
        }


        public static void CreateOrUpdateSecondaryTile(Task task)
        {
            RadExtendedTileData extendedData = new RadExtendedTileData();
            extendedData.VisualElement = new SecondaryFront(task);
            Uri uri = new Uri(string.Format("/MainPage.xaml?SecondaryTileId={0}", task.Id), UriKind.Relative);

            LiveTileHelper.CreateOrUpdateTile(extendedData, uri);
        }

        public static void UpdateSecondaryTile(Task task)
        {
            // Compares the whole URI text, so only a tile pinned for this exact task Id matches;
            // tasks with no pinned tile get none created.
            ShellTile secondaryTile = ShellTile.ActiveTiles.Where(t => t.NavigationUri.ToString().Equals(string.Format("/MainPage.xaml?SecondaryTileId={0}", task.Id))).FirstOrDefault();

            if (secondaryTile == null)
            {
                return;
            }

            CreateOrUpdateSecondaryTile(task);
        }

        public static void DeleteSecondaryTile(Task task)
        {
            ShellTile secondaryTile = LiveTileHelper.GetTile(new Uri(string.Format("/MainPage.xaml?SecondaryTileId={0}", task.Id), UriKind.Relative));

            if (secondaryTile == null)
            {
                return;
            }

            secondaryTile.Delete();
        }   
    
        public static void RemoveAllTiles()
        {
            // A substring match on the shared URI prefix picks up the secondary tile of any task
            // Id.
            IEnumerable<ShellTile> tiles = ShellTile.ActiveTiles.Where(t => t.NavigationUri.ToString().Contains("/MainPage.xaml?SecondaryTileId"));

            foreach (ShellTile tile in tiles)
            {
                tile.Delete();
            } 
        }
    }
}
