// A stand-in for the SDO engine of version 21, the COM server that the program drives late-bound.
// It holds only the members that the program calls, and reads each data object from a CSV file
// of the connected ACCDATA folder. Registration is a licence check: Register always answers
// false, and IsRegistered is false unless a test sets RegisteredByTest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDOEngine
{
    [ProgId("SDOEngine.21")]
    public class Engine
    {
        /// <summary>
        /// Only a test's own call sets this.
        /// </summary>
        public bool RegisteredByTest;

        public Engine()
        {
            this.LastError = new SDOError();
            this.Workspaces = new Workspaces(this);
        }

        public Workspaces Workspaces { get; private set; }
        public SDOError LastError { get; private set; }

        public bool IsRegistered
        {
            get { return this.RegisteredByTest; }
        }

        [IndexerName("Register")]
        public bool this[string serial, string key, string application, string company, byte flags]
        {
            get { return false; }
        }

        internal COMException Fail(int code, string text)
        {
            this.LastError.Code = code;
            this.LastError.Text = text;
            return new COMException(text);
        }
    }

    public class SDOError
    {
        public int Code { get; set; }
        public string Text { get; set; } = "";
    }

    public class Workspaces
    {
        private readonly Engine engine;

        public Workspaces(Engine engine)
        {
            this.engine = engine;
        }

        public Workspace Add()
        {
            return new Workspace(this.engine);
        }
    }

    public class Workspace
    {
        private readonly Engine engine;
        private string folder;

        public Workspace(Engine engine)
        {
            this.engine = engine;
        }

        public bool Connect(string path, string user, string password, string id)
        {
            if (!this.engine.IsRegistered)
                throw this.engine.Fail(31, "The SDO is not registered on this machine");
            if (!Directory.Exists(path))
                throw this.engine.Fail(2, "The data path " + path + " does not exist");
            this.folder = path;
            return true;
        }

        public void Disconnect()
        {
            this.folder = null;
        }

        public List<DataObjectEntry> DataObjects
        {
            get
            {
                if (this.folder == null)
                    throw this.engine.Fail(3, "The workspace is not connected");
                return Directory.GetFiles(this.folder, "*.csv").OrderBy(f => f)
                    .Select(f => new DataObjectEntry { Name = Path.GetFileNameWithoutExtension(f), Type = "Table" }).ToList();
            }
        }

        public DataObject CreateObject(string name)
        {
            string file = this.folder == null ? null : Path.Combine(this.folder, name + ".csv");
            if (file == null || !File.Exists(file))
                throw this.engine.Fail(4, "There is no data object called " + name);
            return new DataObject(name, File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split(',')).ToList());
        }
    }

    public class DataObjectEntry
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// A data object read from a CSV file: the first line holds the field names, each further line
    /// one record.
    /// </summary>
    public class DataObject
    {
        internal readonly List<string[]> records;
        internal int current = -1;

        public DataObject(string name, List<string[]> lines)
        {
            this.records = lines.Skip(1).ToList();
            this.Fields = lines[0].Select((field, column) => new SDOField(this, name, field, column)).ToList();
        }

        public List<SDOField> Fields { get; private set; }

        public bool Read(int record)
        {
            this.current = record - 1;
            return this.current >= 0 && this.current < this.records.Count;
        }

        public bool MoveFirst()
        {
            return this.Read(1);
        }

        public bool MoveNext()
        {
            return this.Read(this.current + 2);
        }
    }

    public class SDOField
    {
        private readonly DataObject dataObject;
        private readonly int column;

        public SDOField(DataObject dataObject, string objectName, string name, int column)
        {
            this.dataObject = dataObject;
            this.column = column;
            this.Name = name;
            this.Description = name + " of " + objectName;
            List<string> values = dataObject.records.Select(r => column < r.Length ? r[column] : "").ToList();
            double number;
            long whole;
            if (values.All(v => long.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)))
                this.Type = 4;
            else if (values.All(v => double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out number)))
                this.Type = 8;
            else
                this.Type = 12;
            this.Length = values.Select(v => v.Length).DefaultIfEmpty(0).Max();
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public int Type { get; private set; }
        public int Length { get; private set; }

        public object Value
        {
            get { return this.dataObject.records[this.dataObject.current][this.column]; }
        }
    }
}
