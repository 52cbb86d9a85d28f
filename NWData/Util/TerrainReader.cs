using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using RALRENOR.NavalWar.NWData.OrderSystem;

namespace RALRENOR.NavalWar.NWData.Util
{
    /// <summary>
    /// Heights of the ground and depths of the sea, from the coarse grid in Terrain.txt in the
    /// folder TerrainFilePath names. The file's first data line gives the south-west corner
    /// (latitude, longitude) and the cell size in degrees; each following line is a row of cells,
    /// north to south, one character a cell: '.' for sea, a digit d for land d*100 m high (0 is
    /// low land). Lines starting with '#' are comments. Without the file, or outside the grid,
    /// all is sea.
    /// </summary>
    public static class TerrainReader
    {
        /// <summary>Depth (m, negative) of every sea cell.</summary>
        public const int SeaDepthM = -1000;

        const string FileName = "Terrain.txt";

        static Grid _Grid;

        /// <summary>The folder of the terrain file; either separator may be used.</summary>
        public static string TerrainFilePath { get; set; }

        /// <summary>Metres over sea level: above 0 is land, below 0 is sea.</summary>
        public static int GetHeightM(Coordinate coordinate)
        {
            Grid grid = GetGrid();
            if (grid == null)
            {
                return SeaDepthM;
            }
            int row = grid.Rows.Count - 1 - (int)Math.Floor((coordinate.LatitudeDeg - grid.SouthLatitudeDeg) / grid.CellSizeDeg);
            int column = (int)Math.Floor((coordinate.LongitudeDeg - grid.WestLongitudeDeg) / grid.CellSizeDeg);
            if (row < 0 || row >= grid.Rows.Count || column < 0 || column >= grid.Rows[row].Length)
            {
                return SeaDepthM;
            }
            char cell = grid.Rows[row][column];
            return char.IsDigit(cell) ? Math.Max(1, (cell - '0') * 100) : SeaDepthM;
        }

        static Grid GetGrid()
        {
            string folder = TerrainFilePath;
            Grid grid = _Grid;
            if (grid != null && grid.Folder == folder)
            {
                return grid.Rows == null ? null : grid;
            }
            grid = new Grid { Folder = folder };
            string file = string.IsNullOrEmpty(folder) ? null
                : Path.Combine(folder.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar), FileName);
            if (file != null && File.Exists(file))
            {
                var rows = new List<string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Length == 0 || line[0] == '#')
                    {
                        continue;
                    }
                    if (grid.Rows == null)
                    {
                        string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        grid.SouthLatitudeDeg = double.Parse(parts[0], CultureInfo.InvariantCulture);
                        grid.WestLongitudeDeg = double.Parse(parts[1], CultureInfo.InvariantCulture);
                        grid.CellSizeDeg = double.Parse(parts[2], CultureInfo.InvariantCulture);
                        grid.Rows = rows;
                    }
                    else
                    {
                        rows.Add(line);
                    }
                }
            }
            _Grid = grid;
            return grid.Rows == null ? null : grid;
        }

        class Grid
        {
            public string Folder;
            public double SouthLatitudeDeg;
            public double WestLongitudeDeg;
            public double CellSizeDeg;
            public List<string> Rows;
        }
    }
}
