// Stand-in for Android.Database's cursor: rows of columns, read from the position that
// MoveToNext reaches; a new cursor stands before its first row, as on Android.
using System;
using System.Collections.Generic;

namespace Android.Database
{
    /// <summary>
    /// A missing column throws System.ArgumentException here; on Android the cursor throws
    /// Java.Lang.IllegalArgumentException, so a catch for one does not catch the other.
    /// </summary>
    public interface ICursor : IDisposable
    {
        int Count { get; }

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        string GetString(int columnIndex);

        int GetInt(int columnIndex);

        long GetLong(int columnIndex);

        void Close();
    }

    public class CursorIndexOutOfBoundsException : Exception
    {
        public CursorIndexOutOfBoundsException(string message) : base(message)
        {
        }
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] _columns;
        private readonly IReadOnlyList<object[]> _rows;
        private int _position = -1;

        public MatrixCursor(string[] columns, IReadOnlyList<object[]> rows)
        {
            _columns = columns;
            _rows = rows;
        }

        public int Count => _rows.Count;

        public bool MoveToNext()
        {
            if (_position < _rows.Count)
            {
                _position++;
            }
            return _position < _rows.Count;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = GetColumnIndex(columnName);
            return index >= 0 ? index : throw new ArgumentException($"column '{columnName}' does not exist");
        }

        public string GetString(int columnIndex) => Value(columnIndex)?.ToString();

        public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex) ?? 0);

        public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex) ?? 0L);

        /// <summary>
        /// Does nothing here, so the cursor stays readable; Android's Close marks the cursor closed
        /// and releases it.
        /// </summary>
        public void Close()
        {
        }

        private object Value(int columnIndex)
        {
            if (_position < 0 || _position >= _rows.Count)
            {
                throw new CursorIndexOutOfBoundsException($"Index {_position} requested, with a size of {_rows.Count}");
            }
            return _rows[_position][columnIndex];
        }
    }
}
