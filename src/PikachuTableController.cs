/*
 * Runs the tile-matching table. It lays out paired animal types on a grid and finds a connecting
 * path between two selected animals of the same type. It then removes the matched pair, slides the
 * remaining animals by the level's gravity, and asks the game to shuffle when no pair can connect.
 * _Matrix mirrors table.Animals by cell inside an empty one-cell border, and every search, gravity
 * move and shuffle reads or rewrites it. Generate and Restore both size the grids first, then add
 * the animals, then build _Matrix and the gravity map. A selection flows from each animal's
 * IsChecked subscription into OnCheckAnimalChanged, then FindWayToMatch and OnMatched2Animals.
 */
using System;
using System.Collections.Generic;
using UniRx;
using Object = UnityEngine.Object;

    public class PikachuTableController : PikachuTableControllerBase
    {
        /// <summary>
        /// Subscription of the pending 200 ms timer that clears table.MatchedWay after a match.
        /// </summary>
        private IDisposable HideLinesDisposable;
        
        public PikachuTableController()
        {
        }

        public override void InitializePikachuTable(PikachuTableViewModel pikachuTable)
        {
        }

        #region Command handlers

        public override void Generate(PikachuTableViewModel table, Level level)
        {
            base.Generate(table, level);
            // Clean runs Destroy on the previous level's animals before the new ones are added to
            // table.Animals.
            ExecuteCommand(table.Clean);
            table.IsVisible = true;
            // InitializeMatrix must run before GenerateAnimals, whose pair check reads table.Size
            // and the freshly allocated _Matrix.
            InitializeMatrix(table, level);
            GenerateAnimals(table, level);
            InitializeAlgorithm(table);
            InitializeGravity(table, level);
        }

        /// <summary>
        /// Per-cell direction an animal in that cell is pulled toward; border cells, and rows a
        /// gravity type skips, are left unset.
        /// </summary>
        private VectorTable[,] _GravityMatrix;
        private void InitializeMatrix(PikachuTableViewModel table, Level level)
        {
            table.Size = level.TableSize;
            // Both grids get two extra rows and columns: index 0 and Size+1 form an empty ring, so
            // paths can run around the outside of the board. A 6x8 level gives 8x10 arrays.
            _Matrix = new AnimalViewModel[table.Size.Row + 2, table.Size.Column + 2];
            _Track = new VectorTable[table.Size.Row + 2, table.Size.Column + 2];
        }

        private void InitializeAlgorithm(PikachuTableViewModel table)
        {
            // Rebuilds _Matrix from scratch using each animal's Position; the flat length covers
            // every cell of the padded 2D array, border included.
            Array.Clear(_Matrix, 0, (table.Size.Row + 2) * (table.Size.Column + 2));
            foreach (var animal in table.Animals)
            {
                _Matrix[animal.Position.Row, animal.Position.Column] = animal;
            }
        }

        /// <summary>
        /// Cell-indexed view of the live animals, where null means empty. The Alive subscription
        /// clears a cell, and SwapAnimal keeps each Position in step with it.
        /// </summary>
        private AnimalViewModel[,] _Matrix;
        /// <summary>
        /// Scratch grid for FindWayToMatch. It holds, for each reached cell, the cell it was
        /// reached from, with (-1,-1) marking the search origin.
        /// </summary>
        private VectorTable[,] _Track;
        private void GenerateAnimals(PikachuTableViewModel table, Level level)
        {
            var total = level.TableSize.Row * level.TableSize.Column;
            var animalTypes = new List<int>();
            var animalIndex = 0;
            // Types are handed out in pairs, cycling through level.AnimalTypes, so each type
            // appears an even number of times. With 12 cells and 4 types the pool is
            // 0,0,1,1,2,2,3,3,0,0,1,1. An odd count such as 9 cells yields 10 entries, and one is
            // never drawn.
            for (var i = 0; i < total; i += 2)
            {
                animalTypes.Add(animalIndex);
                animalTypes.Add(animalIndex);
                animalIndex++;
                if (animalIndex >= level.AnimalTypes)
                {
                    animalIndex = 0;
                }
            }

            for (var rowIndex = 1; rowIndex <= table.Size.Row; ++rowIndex)
            {
                for (var columnIndex = 1; columnIndex <= table.Size.Column; ++columnIndex)
                {
                    var animal = AnimalController.CreateAnimal();
                    animal.Position = new VectorTable(rowIndex, columnIndex);
                    // Drawing a random index from the shrinking pool and removing it lays the pool
                    // out in random order, row by row.
                    var typeIndex = _Random.Next(0, animalTypes.Count);
                    animal.Type = animalTypes[typeIndex];
                    animalTypes.RemoveAt(typeIndex);
                    AddAnimalToTable(table, animal);
                }
            }

            // _Matrix is still empty here because InitializeAlgorithm has not run yet, so the
            // first check fails and at least one DoShuffle runs. That DoShuffle is what fills
            // _Matrix, and shuffling repeats until some pair can connect.
            while (!HasMatchAnimals(table))
            {
                DoShuffle(table);
            }
        }

        private void AddAnimalToTable(PikachuTableViewModel table, AnimalViewModel animal)
        {
            // The Alive subscription takes an animal out of table.Animals once it is no longer
            // Active. It also frees the _Matrix cell at the animal's Position at that moment.
            animal.ParentPikachuTable = table;
            animal.AliveProperty.Subscribe(alive =>
            {
                if (alive != Alive.Active)
                {
                    table.Animals.Remove(animal);
                    _Matrix[animal.Position.Row, animal.Position.Column] = null;
                }
            });
            // The value is ignored, so OnCheckAnimalChanged runs on both checking and unchecking.
            animal.IsCheckedProperty.Subscribe(isCheck =>
            {
                OnCheckAnimalChanged(table, animal);
            });
            table.Animals.Add(animal);
        }

        private void InitializeGravity(PikachuTableViewModel table, Level level)
        {
            _GravityMatrix = new VectorTable[table.Size.Row + 2, table.Size.Column + 2];
            // Types 0 to 4 fill every playable cell with one direction: 0 zero, 1 bottom, 2 top, 3
            // left, 4 right. Types 5 and 6 split the rows, and any other value leaves every cell
            // unset.
            var gravityType = level.GravityType;
            if (gravityType == 0)
            {
                for (var i = 1; i <= table.Size.Row; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.zero;
                    }
                }
            }
            else if (gravityType == 1)
            {
                for (var i = 1; i <= table.Size.Row; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.bottom;
                    }
                }
            }
            else if (gravityType == 2)
            {
                for (var i = 1; i <= table.Size.Row; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.top;
                    }
                }
            }
            else if (gravityType == 3)
            {
                for (var i = 1; i <= table.Size.Row; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.left;
                    }
                }
            }
            else if (gravityType == 4)
            {
                for (var i = 1; i <= table.Size.Row; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.right;
                    }
                }
            }
            else if (gravityType == 5)
            {
                // Type 5 skips the middle row when the row count is odd. With 7 rows, rows 1-3 go
                // top and rows 5-7 go bottom; with 8 rows, rows 1-4 go top and rows 5-8 go bottom.
                for (var i = 1; i <= table.Size.Row / 2; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.top;
                        _GravityMatrix[table.Size.Row - i + 1, j] = VectorTable.bottom;
                    }
                }
            }
            else if (gravityType == 6)
            {
                // Type 6 pulls the two halves the opposite way from type 5 and starts at row 2, so
                // rows 1 and Row stay unset. With 8 rows, rows 2-4 get bottom and rows 5-7 get
                // top; with 7 rows, rows 1, 4 and 7 stay unset.
                for (var i = 2; i <= table.Size.Row / 2; ++i)
                {
                    for (var j = 1; j <= table.Size.Column; ++j)
                    {
                        _GravityMatrix[i, j] = VectorTable.bottom;
                        _GravityMatrix[table.Size.Row - i + 1, j] = VectorTable.top;
                    }
                }
            }
        }
        
        private void OnCheckAnimalChanged(PikachuTableViewModel table, AnimalViewModel animal)
        {
            // Looks for the earlier selection: the first other animal that is both checked and
            // Active.
            AnimalViewModel checkedAnimal = null;
            foreach (var otherAnimal in table.Animals)
            {
                if (otherAnimal.IsChecked && otherAnimal.Active && otherAnimal != animal)
                {
                    checkedAnimal = otherAnimal;
                    break;
                }
            }
            // A pair is tested only when this animal has just become checked and another selection
            // exists. The path search runs only for equal types, so different types go straight to
            // the mismatch branch.
            if (animal.IsChecked && checkedAnimal != null)
            {
                List<VectorTable> way = null;
                if (animal.Type == checkedAnimal.Type)
                {
                    way = FindWayToMatch(table, checkedAnimal, animal);
                }
                if (way != null)
                {
                    OnMatched2Animals(table, checkedAnimal, animal, way);
                }
                else
                {
                    // Clearing both flags re-enters this handler through the IsChecked
                    // subscriptions. With the flag now false, each re-entry takes the else branch
                    // and plays the click sound before NotMatch plays.
                    animal.IsChecked = false;
                    checkedAnimal.IsChecked = false;
                    AudioController.PlayMusic(SoundIds.NotMatch);
                }
            }
            else
            {
                // Reached for a first selection and for any uncheck.
                AudioController.PlayMusic(SoundIds.Clicker);
            }
        }

        private void OnMatched2Animals(PikachuTableViewModel table, AnimalViewModel originAnimal, AnimalViewModel animal, List<VectorTable> way)
        {
            AudioController.PlayMusic(SoundIds.Matched);
            table.ParentPikachuGame.Score += 2;
            // The pair stays checked until it dies; inactive, it takes no tap and is no selection.
            originAnimal.Active = false;
            animal.Active = false;
            // The path lists corner points from the target back to the origin and is copied into a
            // new MatchedWay for the table.
            var matchedWay = MatchedWayController.CreateMatchedWay();
            foreach (var vector in way)
            {
                matchedWay.Positions.Add(vector);
            }

            table.MatchedWay = matchedWay;
            // Only the newest line keeps a hide timer: the previous one is disposed so it cannot
            // clear this line before its own 200 ms are up.
            if (HideLinesDisposable != null)
            {
                HideLinesDisposable.Dispose();
                HideLinesDisposable = null;
            }
            HideLinesDisposable = Observable.Timer(TimeSpan.FromMilliseconds(200)).Subscribe(_ =>
            {
                table.MatchedWay = null;
            });
            // The matched pair stays in table.Animals until it dies, so a count of 2 means this
            // was the last pair. The level is then passed at once, before the removal delay.
            if (table.Animals.Count == 2)
            {
                ExecuteCommand(table.ParentPikachuGame.PassedLevel);
            }
            // After 200 ms both animals die and gravity fills each hole in turn. SwapAnimal may
            // already have moved originAnimal into the first hole and rewritten its Position, so
            // its gravity pass starts from wherever it then sits. If animals remain but none can
            // connect, the game's UseShuffle command runs.
            Observable.Timer(TimeSpan.FromMilliseconds(200)).Subscribe((time) =>
            {
                ExecuteCommand(animal.Die);
                OnUpdatePositionAnimals(table, animal);
                ExecuteCommand(originAnimal.Die);
                OnUpdatePositionAnimals(table, originAnimal);
                if (table.Animals.Count != 0)
                {
                    if (!HasMatchAnimals(table))
                    {
                        ExecuteCommand(table.ParentPikachuGame.UseShuffle);
                    }
                }
            });
        }

        /// <summary>
        /// Moves the vacancy against gravity. From the hole it checks the left, right, top and
        /// bottom neighbors in that order, pulls in the first animal whose gravity points into the
        /// hole, and makes that neighbor's cell the next hole. With bottom gravity and three
        /// animals stacked above a hole, each drops one cell and the hole ends at the highest of
        /// them. The removed animal's cell must already be null in _Matrix, or SwapAnimal would
        /// carry it along.
        /// </summary>
        private void OnUpdatePositionAnimals(PikachuTableViewModel table, AnimalViewModel removedAnimal)
        {
            var holes = new Stack<VectorTable>();
            var visited = new Dictionary<VectorTable, bool>();
            holes.Push(removedAnimal.Position);
            visited.Add(removedAnimal.Position, true);
            while (holes.Count > 0)
            {
                var hole = holes.Pop();
                var left = hole.GetLeft();
                if (!visited.ContainsKey(left) && _Matrix[left.Row, left.Column] != null &&
                    _GravityMatrix[left.Row, left.Column] == VectorTable.right)
                {
                    holes.Push(left);
                    visited.Add(left, true);
                    SwapAnimal(hole, left);
                    // continue lets each hole pull in at most one neighbor; the new hole is popped
                    // next, and visited cells are never reused.
                    continue;
                }
                var right = hole.GetRight();
                if (!visited.ContainsKey(right) && _Matrix[right.Row, right.Column] != null &&
                    _GravityMatrix[right.Row, right.Column] == VectorTable.left)
                {
                    holes.Push(right);
                    visited.Add(right, true);
                    SwapAnimal(hole, right);
                    continue;
                }
                var top = hole.GetTop();
                if (!visited.ContainsKey(top) && _Matrix[top.Row, top.Column] != null &&
                    _GravityMatrix[top.Row, top.Column] == VectorTable.bottom)
                {
                    holes.Push(top);
                    visited.Add(top, true);
                    SwapAnimal(hole, top);
                    continue;
                }
                var bottom = hole.GetBottom();
                if (!visited.ContainsKey(bottom) && _Matrix[bottom.Row, bottom.Column] != null &&
                    _GravityMatrix[bottom.Row, bottom.Column] == VectorTable.top)
                {
                    holes.Push(bottom);
                    visited.Add(bottom, true);
                    SwapAnimal(hole, bottom);
                }
            }
        }

        /// <summary>
        /// Exchanges two cells' contents, either of which may be null, and rewrites Position on
        /// whichever animals moved. This keeps Position and _Matrix in step, which the Alive
        /// subscription and InitializeAlgorithm both rely on.
        /// </summary>
        private void SwapAnimal(VectorTable cell1, VectorTable cell2)
        {
            var tmp = _Matrix[cell1.Row, cell1.Column];
            _Matrix[cell1.Row, cell1.Column] = _Matrix[cell2.Row, cell2.Column];
            _Matrix[cell2.Row, cell2.Column] = tmp;
            if (_Matrix[cell1.Row, cell1.Column] != null)
            {
                _Matrix[cell1.Row, cell1.Column].Position = cell1;
            }
            if (_Matrix[cell2.Row, cell2.Column] != null)
            {
                _Matrix[cell2.Row, cell2.Column].Position = cell2;
            }
        }

        #endregion

        public override void Clean(PikachuTableViewModel table)
        {
            base.Clean(table);
            // Walks backwards so indices stay valid if a Destroy removes its animal from the list.
            for (var i = table.Animals.Count - 1; i >= 0; --i)
            {
                ExecuteCommand(table.Animals[i].Destroy);
            }
        }

        public override void Shuffle(PikachuTableViewModel table)
        {
            base.Shuffle(table);
            AudioController.PlayMusic(SoundIds.NoMoreMatch);
            table.MatchedWay = null; // Clear drawing line
            // The do-while changes the layout at least once even if a pair already exists, then
            // repeats until one can connect.
            do
            {
                DoShuffle(table);
            } while (!HasMatchAnimals(table));
        }

        private Random _Random = new Random();
        private void DoShuffle(PikachuTableViewModel table)
        {
            // Copies the current positions, then gives each animal a random one of the remaining
            // copies. This permutes the occupied cells, including around holes left by gravity,
            // while every animal keeps its type.
            var positions = new List<VectorTable>();
            foreach (var animal in table.Animals)
            {
                // ReSharper disable once PossibleNullReferenceException
                positions.Add(new VectorTable(animal.Position.Row, animal.Position.Column));
            }
            foreach (var animal in table.Animals)
            {
                var randIndex = _Random.Next(0, positions.Count);
                animal.Position = positions[randIndex];
                positions.Remove(positions[randIndex]);
            }

            // Positions changed wholesale, so _Matrix is rebuilt from them.
            InitializeAlgorithm(table);
        }
        
        /// <summary>
        /// Breadth-first search over straight segments, where each node is a cell at the end of a
        /// segment. Depth counts segments and is capped at 3, so a path turns at most twice. From a
        /// node it scans both ways along the axis it did not arrive on, until it meets an animal or
        /// passes the border. Each untracked cell that is empty or holds the origin's type is
        /// queued, with this node recorded as its predecessor. A cell is queued at most once per
        /// search, from the first node that reaches it.
        /// </summary>
        private List<VectorTable> FindWayToMatch(PikachuTableViewModel table, AnimalViewModel originAnimal, AnimalViewModel targetAnimal)
        {
            // _Track is reset on every call, so results survive only as the list TrackToOrigin
            // builds.
            Array.Clear(_Track, 0, (table.Size.Row + 2) * (table.Size.Column + 2));
            var queue = new Queue<Node>();
            var node = new Node(Direction.Both, originAnimal.Position, 0);
            queue.Enqueue(node);
            // The (-1,-1) sentinel marks the origin as tracked so no scan queues it again, and it
            // ends TrackToOrigin's walk.
            _Track[originAnimal.Position.Row, originAnimal.Position.Column] = new VectorTable(-1, -1);
            while (queue.Count > 0)
            {
                var currentNode = queue.Dequeue();
                // ReSharper disable once PossibleNullReferenceException
                var way = TrackToOrigin(originAnimal, currentNode.Position);
                if (way != null)
                {
                    // With a null target any reachable animal of the same type ends the search;
                    // otherwise other same-type animals are passed over.
                    if (targetAnimal == null || currentNode.Position.Equals(targetAnimal.Position))
                    {
                        return way;
                    }
                }
                
                // A depth-3 node closes the third segment, so it is tested as an end point above
                // but never expanded.
                if (currentNode.Depth == 3)
                {
                    continue;
                }

                // An occupied cell can be an end point but never a corner; only the origin expands
                // from a cell holding an animal.
                if (!currentNode.Position.Equals(originAnimal.Position) && HasAnimal(currentNode.Position))
                {
                    continue;
                }

                // A Horizontal node, reached by changing the column, next changes the row, and a
                // Vertical node does the reverse, so every segment turns; the origin (Both) scans
                // both axes.
                if (currentNode.Direction == Direction.Horizontal || currentNode.Direction == Direction.Both)
                {
                    for (var rowIndex = currentNode.Position.Row + 1; rowIndex <= table.Size.Row + 1; ++rowIndex)
                    {
                        var columnIndex = currentNode.Position.Column;
                        var animal = _Matrix[rowIndex, columnIndex];
                        // Already-tracked cells are skipped but do not stop the scan; only an
                        // animal does, after it has been considered as an end point.
                        if (_Track[rowIndex, columnIndex] == null)
                        {
                            if (animal == null || animal.Type == originAnimal.Type)
                            {
                                var newNode = new Node(Direction.Vertical, new VectorTable(rowIndex, columnIndex), currentNode.Depth + 1);
                                queue.Enqueue(newNode);
                                _Track[newNode.Position.Row, newNode.Position.Column] = currentNode.Position;
                            }
                        }

                        if (animal != null)
                        {
                            break;
                        }
                    }
                    // Same scan in the other direction, down to index 0 of the border ring.
                    for (var rowIndex = currentNode.Position.Row - 1; rowIndex >= 0; --rowIndex)
                    {
                        var columnIndex = currentNode.Position.Column;
                        var animal = _Matrix[rowIndex, columnIndex];
                        if (_Track[rowIndex, columnIndex] == null)
                        {
                            if (animal == null || animal.Type == originAnimal.Type)
                            {
                                var newNode = new Node(Direction.Vertical, new VectorTable(rowIndex, columnIndex), currentNode.Depth + 1);
                                queue.Enqueue(newNode);
                                _Track[newNode.Position.Row, newNode.Position.Column] = currentNode.Position;
                            }
                        }

                        if (animal != null)
                        {
                            break;
                        }
                    }
                }

                if (currentNode.Direction == Direction.Vertical || currentNode.Direction == Direction.Both)
                {
                    // The column scans mirror the row scans, running up to Column + 1 and down to
                    // 0.
                    for (var columnIndex = currentNode.Position.Column + 1; columnIndex <= table.Size.Column + 1; ++columnIndex)
                    {
                        var rowIndex = currentNode.Position.Row;
                        var animal = _Matrix[rowIndex, columnIndex];
                        if (_Track[rowIndex, columnIndex] == null)
                        {
                            if (animal == null || animal.Type == originAnimal.Type)
                            {
                                var newNode = new Node(Direction.Horizontal, new VectorTable(rowIndex, columnIndex), currentNode.Depth + 1);
                                queue.Enqueue(newNode);
                                _Track[newNode.Position.Row, newNode.Position.Column] = currentNode.Position;
                            }
                        }

                        if (animal != null)
                        {
                            break;
                        }
                    }
                    for (var columnIndex = currentNode.Position.Column - 1; columnIndex >= 0; --columnIndex)
                    {
                        var rowIndex = currentNode.Position.Row;
                        var animal = _Matrix[rowIndex, columnIndex];
                        if (_Track[rowIndex, columnIndex] == null)
                        {
                            if (animal == null || animal.Type == originAnimal.Type)
                            {
                                var newNode = new Node(Direction.Horizontal, new VectorTable(rowIndex, columnIndex), currentNode.Depth + 1);
                                queue.Enqueue(newNode);
                                _Track[newNode.Position.Row, newNode.Position.Column] = currentNode.Position;
                            }
                        }

                        if (animal != null)
                        {
                            break;
                        }
                    }
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Axis of the segment that reached a node: Vertical after a row scan, Horizontal after a
        /// column scan, and Both only for the origin.
        /// </summary>
        private enum Direction
        {
            Vertical,
            Horizontal,
            Both
        }
        
        /// <summary>
        /// Queue entry for FindWayToMatch: a cell, the axis it was reached on and the number of
        /// segments used to reach it.
        /// </summary>
        private class Node
        {
            public Direction Direction;
            public VectorTable Position;
            public int Depth;

            public Node(Direction direction, VectorTable position, int depth)
            {
                Direction = direction;
                Position = position;
                Depth = depth;
            }
        }
        
        private bool HasMatchAnimals(PikachuTableViewModel table)
        {
            return FindAnyMatchAnimalsPair(table) != null;
        }
        
        /// <summary>
        /// Tries animals in row-major order with no target and returns the first path found, so the
        /// same layout always yields the same pair.
        /// </summary>
        private List<VectorTable> FindAnyMatchAnimalsPair(PikachuTableViewModel table)
        {
            for (var rowIndex = 1; rowIndex <= table.Size.Row; ++rowIndex)
            {
                for (var columnIndex = 1; columnIndex <= table.Size.Column; ++columnIndex)
                {
                    if (_Matrix[rowIndex, columnIndex] != null)
                    {
                        List<VectorTable> way = FindWayToMatch(table, _Matrix[rowIndex, columnIndex], null);
                        if (way != null)
                        {
                            return way;
                        }
                    }
                }
            }

            return null;
        }
        
        private bool HasAnimal(VectorTable position)
        {
            return _Matrix[position.Row, position.Column] != null;
        }
        
        /// <summary>
        /// Builds a path only when the target cell holds a different animal of the origin's type,
        /// following _Track back to the origin sentinel. The list starts at the target, holds
        /// corner points only and is capped at 5 entries. Origin (1,1) and target (1,3) with (1,2)
        /// empty give [(1,3), (1,1)].
        /// </summary>
        private List<VectorTable> TrackToOrigin(AnimalViewModel originAnimal, VectorTable targetPosition)
        {
            // ReSharper disable once PossibleNullReferenceException
            var animal = _Matrix[targetPosition.Row, targetPosition.Column];
            if (!targetPosition.Equals(originAnimal.Position) && animal != null && animal.Type == originAnimal.Type)
            {
                var way = new List<VectorTable>();
                var trackPosition = targetPosition;
                do
                {
                    way.Add(trackPosition);
                    trackPosition = _Track[trackPosition.Row, trackPosition.Column];
                }
                while (trackPosition.Row >= 0 && way.Count < 5);

                return way;
            }

            return null;
        }

        /// <summary>
        /// OnCheckAnimalChanged counts only Active animals as a selection, so passing false keeps
        /// any checked animal from being paired.
        /// </summary>
        public override void ActiveAllItems(PikachuTableViewModel pikachuTable, bool active)
        {
            base.ActiveAllItems(pikachuTable, active);
            foreach (var animalViewModel in pikachuTable.Animals)
            {
                animalViewModel.Active = active;
            }
        }

        /// <summary>
        /// Shows the first connectable pair's path as table.MatchedWay; no timer is started here,
        /// so the line stays until something replaces or clears it.
        /// </summary>
        public override void Suggest(PikachuTableViewModel table)
        {
            base.Suggest(table);
            AudioController.PlayMusic(SoundIds.UseSuggest);
            // ReSharper disable once PossibleInvalidOperationException
            List<VectorTable> way = FindAnyMatchAnimalsPair(table);
            var matchedWay = MatchedWayController.CreateMatchedWay();
            foreach (var vector in way)
            {
                matchedWay.Positions.Add(vector);
            }

            table.MatchedWay = matchedWay;
        }

        public override void SetVisible(PikachuTableViewModel pikachuTable, bool visible)
        {
            base.SetVisible(pikachuTable, visible);
            pikachuTable.IsVisible = visible;
        }
        
        /// <summary>
        /// Rebuilds the table from a save, using the saved level's size and gravity. Animals are
        /// recreated with their saved type, position and flags, then _Matrix is filled from them.
        /// Unlike Generate, it neither cleans the table nor checks for a connectable pair.
        /// </summary>
        public override void Restore(PikachuTableViewModel table, SavedGame data)
        {
            base.Restore(table, data);
            var level = Configs.LEVELS[data.LevelIndex];
            InitializeMatrix(table, level);
            for (var index = 0; index < data.Animals.Length; index++)
            {
                var animal = AnimalController.CreateAnimal();
                // ToModel runs before AddAnimalToTable attaches the subscriptions, so restoring
                // IsChecked does not reach OnCheckAnimalChanged.
                animal = data.Animals[index].ToModel(animal);
                AddAnimalToTable(table, animal);
            }
            // _Matrix can be filled only once every animal has its position, and gravity comes
            // last, as in Generate.
            InitializeAlgorithm(table);
            InitializeGravity(table, level);
        }
    }
