// Test helper: a breadth-first Sokoban solver over pushes, for the level tests. It returns the
// moves (U D L R) that put every crate on an X, or null when there are none.
using System;
using System.Collections.Generic;
using System.Text;

namespace PushCrates2D.Tests
{
    static class Solver
    {
        /// <summary>
        /// The board is a 17 by 17 grid stored row by row, so cell i is row i / N, column i % N;
        /// Step lists up, down, left, right in the order of "UDLR".
        /// </summary>
        const int N = 17;
        static readonly int[] Step = { -N, N, -1, 1 };

        /// <summary>
        /// W is a wall, X a goal, C a crate, Z a crate on a goal and R the robot.
        /// </summary>
        public static string Solve(string[][] map)
        {
            bool[] wall = new bool[N * N], goal = new bool[N * N];
            List<int> crates = new List<int>();
            int robot = -1;
            for (int i = 0; i < N * N; i++)
            {
                string c = map[i / N][i % N];
                wall[i] = c == "W";
                goal[i] = c == "X" || c == "Z";
                if (c == "C" || c == "Z") crates.Add(i);
                if (c == "R") robot = i;
            }
            // Maps each state key to its parent key and the moves of the push that reached it; the
            // start has parent -1.
            Dictionary<long, Tuple<long, string>> seen = new Dictionary<long, Tuple<long, string>>();
            Queue<Tuple<int[], int, long>> queue = new Queue<Tuple<int[], int, long>>();
            long start = Key(crates.ToArray(), robot);
            seen[start] = Tuple.Create(-1L, "");
            queue.Enqueue(Tuple.Create(crates.ToArray(), robot, start));
            while (queue.Count > 0)
            {
                Tuple<int[], int, long> state = queue.Dequeue();
                int[] cr = state.Item1;
                if (Array.TrueForAll(cr, c => goal[c]))
                {
                    string moves = "";
                    // Follows parent keys back to the start, prepending each push's moves.
                    for (long k = state.Item3; k != -1; k = seen[k].Item1)
                        moves = seen[k].Item2 + moves;
                    return moves;
                }
                // where the robot can walk, and from where
                int[] from = new int[N * N];
                Array.Fill(from, -1);
                // Records, for each reachable cell, the cell it was entered from (the start points
                // at itself), with -1 for unreachable; crates block walking.
                from[state.Item2] = state.Item2;
                Queue<int> walk = new Queue<int>();
                walk.Enqueue(state.Item2);
                while (walk.Count > 0)
                {
                    int a = walk.Dequeue();
                    foreach (int s in Step)
                        if (a + s >= 0 && a + s < N * N && from[a + s] < 0 && !wall[a + s] && Array.IndexOf(cr, a + s) < 0)
                        {
                            from[a + s] = a;
                            walk.Enqueue(a + s);
                        }
                }
                for (int k = 0; k < cr.Length; k++)
                    for (int d = 0; d < 4; d++)
                    {
                        // stand is the cell behind the crate and to is where it goes; pushing a
                        // crate at 40 down (Step 17) needs stand 23 and to 57.
                        int stand = cr[k] - Step[d], to = cr[k] + Step[d];
                        if (stand < 0 || to < 0 || to >= N * N || from[stand] < 0 || wall[to] || Array.IndexOf(cr, to) >= 0)
                            continue;
                        int[] next = (int[])cr.Clone();
                        next[k] = to;
                        Array.Sort(next);
                        // After the push the robot stands on the crate's old cell.
                        long key = Key(next, cr[k]);
                        if (seen.ContainsKey(key))
                            continue;
                        StringBuilder path = new StringBuilder();
                        // Builds the walk by tracing from links back from stand to the robot,
                        // prepending each step's letter; the push letter is appended after.
                        for (int a = stand; a != state.Item2; a = from[a])
                            path.Insert(0, "UDLR"[Array.IndexOf(Step, a - from[a])]);
                        seen[key] = Tuple.Create(state.Item3, path.ToString() + "UDLR"[d]);
                        queue.Enqueue(Tuple.Create(next, cr[k], key));
                    }
            }
            return null;
        }

        static long Key(int[] crates, int robot)
        {
            // Sorting in place gives one key per crate set; cells are below 512, so robot 20 with
            // crates 5, 40 gives (20*512+5)*512+40 = 5245480.
            Array.Sort(crates);
            long key = robot;
            foreach (int c in crates)
                key = key * 512 + c;
            return key;
        }
    }
}
