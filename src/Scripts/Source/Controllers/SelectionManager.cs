using System;
using System.Collections.Generic;
using System.Linq;
using Containers;
using Containers.Controllers;
using Containers.Models;

namespace Survival.Controllers
{
    /// <summary>
    /// Выбор ячейки и перенос её содержимого между зарегистрированными хранилищами.
    /// </summary>
    public class SelectionManager
    {
        private readonly List<CellContainer> _containers = new List<CellContainer>();

        /// <summary>
        /// Можно ли выбрать ячейку.
        /// </summary>
        private readonly List<Func<Cell, int, CellContainer, bool>> _filters = new List<Func<Cell, int, CellContainer, bool>>();

        /// <summary>
        /// Можно ли положить содержимое в ячейку.
        /// </summary>
        private readonly List<Func<Cell, int, CellContainer, bool>> _putFilters = new List<Func<Cell, int, CellContainer, bool>>();

        private Action _onChange;
        private CellContainer _selectedContainer;
        private int _selectedIndex;

        /// <summary>
        /// Выбранная ячейка или null.
        /// </summary>
        public Cell Selected { get; private set; }

        public void Listen(Action onChange)
        {
            _onChange += onChange;
        }

        public void Unlisten(Action onChange)
        {
            _onChange -= onChange;
        }

        public void Register(params IStorage[] storages)
        {
            _containers.AddRange(storages.Select(storage => new CellContainer(storage)));
        }

        /// <summary>
        /// Снятие хранилищ с регистрации сбрасывает выбор.
        /// </summary>
        public void Unregister(params IStorage[] storages)
        {
            _containers.RemoveAll(container => storages.Contains(container.Storage));
            Selected = null;
        }

        public void Filter(Func<Cell, int, CellContainer, bool> filter)
        {
            _filters.Add(filter);
        }

        public void Unfilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _filters.Remove(filter);
        }

        public void PutFilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _putFilters.Add(filter);
        }

        public void PutUnfilter(Func<Cell, int, CellContainer, bool> filter)
        {
            _putFilters.Remove(filter);
        }

        /// <summary>
        /// Клик: перенос выбранного в ячейку, а если нельзя - выбор этой ячейки.
        /// </summary>
        public void OnClick(int index, IStorage storage)
        {
            var container = _containers.First(c => c.Storage == storage);
            if (Selected == null || !Put(index, container))
            {
                var cell = storage.Cells[index];
                Selected = cell != null && _filters.All(filter => filter(cell, index, container)) ? cell : null;
                _selectedContainer = container;
                _selectedIndex = index;
            }

            _onChange?.Invoke();
        }

        /// <summary>
        /// Бросок перетаскиваемой выбранной ячейки.
        /// </summary>
        public void OnDrag(int index, IStorage storage)
        {
            if (Selected != null)
            {
                Put(index, _containers.First(c => c.Storage == storage));
            }

            _onChange?.Invoke();
        }

        /// <summary>
        /// Обмен содержимым выбранной ячейки и ячейки index, если фильтры пускают обе стороны.
        /// </summary>
        private bool Put(int index, CellContainer container)
        {
            var target = container.Storage.Cells[index];
            if (!_putFilters.All(filter => filter(Selected, index, container) && filter(target, _selectedIndex, _selectedContainer)))
            {
                return false;
            }

            container.Storage.Cells[index] = Selected;
            _selectedContainer.Storage.Cells[_selectedIndex] = target;
            Selected = null;
            return true;
        }
    }
}
