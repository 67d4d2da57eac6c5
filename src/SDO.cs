/*
 * Drives the accounting engine through late-bound COM calls and turns its data objects into
 * ADO.NET tables. The intended order is SDO.CreateSDOEngine, then CreateWorkspace, then
 * Workspace.Connect; after that, Workspace.CreateObject or GetSchema can be used, and these steps
 * return a Result describing success or failure. DataRecord.Factory probes a data object to pick a
 * subclass whose Read uses Read, Move or nothing, then loads its field descriptors. GetDataTable
 * hands the record to SDODataTable, which copies the columns and every row. Engine error details
 * are read back from the engine's LastError object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;


namespace SDO_Tester__1._1
{
    /// <summary>
    /// Wraps one engine data object and moves through its records by reflection. _oFields holds the
    /// last fetched Fields collection and is shared by GetFields and GetRow, so GetFields must run
    /// before any row is read.
    /// </summary>
    public class DataRecord
    {
        protected object _dataObject = null;
        Object _oFields = null;
        public List<Field> FieldDescriptors { get; set; }

        public DataRecord(Object dataObject)
        {
            this._dataObject = dataObject;
            this.FieldDescriptors = new List<Field>();
        }
       
        /// <summary>
        /// This base version calls the object's Read with the row number. Subclasses replace it
        /// with Move or with nothing.
        /// </summary>
        public virtual void Read(int row)
        {
          
            this._dataObject.GetType().InvokeMember("Read", BindingFlags.InvokeMethod, null, this._dataObject, new object[] { row });
        }
        /// <summary>
        /// MoveNext and MoveFirst unbox the engine's return as bool, so a non-boolean result throws
        /// InvalidCastException and a null one throws NullReferenceException.
        /// </summary>
        public bool MoveNext()
        {
            Object ov = this._dataObject.GetType().InvokeMember("MoveNext", BindingFlags.InvokeMethod, null, this._dataObject, null);
            return (bool)ov;
        }
        public bool MoveFirst()
        {
            Object ov = this._dataObject.GetType().InvokeMember("MoveFirst", BindingFlags.InvokeMethod, null, this._dataObject, null);
            return (bool)ov;
        }
        
        /// <summary>
        /// Returns the current record's values in the order the Fields collection enumerates them,
        /// which matches the column order SDODataTable built from FieldDescriptors. Each value
        /// becomes text, or null when unreadable. The method returns null when GetFields found no
        /// enumerable collection or when enumeration throws.
        /// </summary>
        public Object[] GetRow()
        {
  
            try
            {
                List<Object> rowitems = new List<Object>();
                
                if (_oFields is System.Collections.IEnumerable)
                {
                    foreach (var item in _oFields as System.Collections.IEnumerable)
                    {
                        Field field = new Field(item,true);
                        rowitems.Add(field.Value);
                    }
                    return rowitems.ToArray();
                }

 
                return null;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Clears _oFields, then tries the object's own Fields property and, if that throws, the
        /// Fields of its Header. A failure in that fallback is not caught here and reaches the
        /// caller. Descriptors are appended to FieldDescriptors without clearing it first, so each
        /// call appends another set.
        /// </summary>
        public void GetFields()
        {
            _oFields = null;

            //Can only find the fields after the data has been loaded with a read / or move / post sequence
            try
            {
                _oFields = _dataObject.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, this._dataObject, null);
            }
            catch
            {
                Object oHeader = this._dataObject.GetType().InvokeMember("Header", BindingFlags.GetProperty, null, this._dataObject, null);
                _oFields = _dataObject.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, oHeader, null);

            }
            try
            {
                if (_oFields is System.Collections.IEnumerable)
                {
                    foreach (var item in _oFields as System.Collections.IEnumerable)
                    {
                        Field field = new Field(item);
                        this.FieldDescriptors.Add(field);
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Tries each access style in turn: if Read(1) succeeds it uses a DataRecordRead, otherwise
        /// if Move(1) succeeds a DataRecordMove, otherwise a DataRecordPost. A branch falls through
        /// to the next when its probe call or its GetFields throws. Null is returned only when
        /// GetFields also throws for the post style, for example when dataObject is null.
        /// </summary>
        public static DataRecord Factory(Object dataObject)
        {
            
            try
            {
                //This is a DataObject that can be treated like a set
                //Think like Lister
                dataObject.GetType().InvokeMember("Read", BindingFlags.InvokeMethod, null, dataObject, new object[] { 1 });
                DataRecord dm = new DataRecordRead(dataObject);
                dm.GetFields();
                return dm;
            }
            catch{}

            try
            {
                //This is a DataObject that can be treated like a set
                //Think like Lister
                dataObject.GetType().InvokeMember("Move", BindingFlags.InvokeMethod, null, dataObject, new object[] { 1 });
                DataRecord dm = new DataRecordMove(dataObject);
                dm.GetFields();
                return dm;
            }
            catch { }

            try
            {
               
                // No probe call is made here, so this branch runs whenever both probes have
                // failed.
                DataRecord dm = new DataRecordPost(dataObject);
                dm.GetFields();
                return dm;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Creating the table reads every record, so the data object's current position moves.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dt = new SDODataTable(this);

            return dt;
        }

    }

    /// <summary>
    /// Chosen when the object accepts Read(row); it positions with Read exactly as the base does.
    /// </summary>
    public class DataRecordRead : DataRecord
    {
        public DataRecordRead(Object dataObject) :
            base(dataObject)
        {

        }
        public override void Read(int row)
        {

            this._dataObject.GetType().InvokeMember("Read", BindingFlags.InvokeMethod, null, this._dataObject, new object[] { row });

        }

    }
    /// <summary>
    /// Chosen when Read fails but Move(row) works; positioning uses Move instead of Read.
    /// </summary>
    public class DataRecordMove : DataRecord
    {
        public DataRecordMove(Object dataObject) :
            base(dataObject)
        {

        }
        public override void Read(int row)
        {

            this._dataObject.GetType().InvokeMember("Move", BindingFlags.InvokeMethod, null, this._dataObject, new object[] { row });
        }

    }

    /// <summary>
    /// Used for objects that accept neither Read nor Move. Read does nothing, so only MoveFirst and
    /// MoveNext position it.
    /// </summary>
    public class DataRecordPost : DataRecord
    {
        public DataRecordPost(Object dataObject) :
            base(dataObject)
        {

        }
        public override void Read(int row)
        {

        }


    }

    /// <summary>
    /// A DataTable filled once from a DataRecord. Columns are created from FieldDescriptors before
    /// rows are loaded, because Rows.Add needs the columns to exist.
    /// </summary>
    public class SDODataTable : DataTable
    {
        DataRecord _dataRecord = null;
        public SDODataTable (DataRecord dataRecord)
        {
            _dataRecord = dataRecord;
            this.PopulateColumns();
            this.LoadData();

        }

        /// <summary>
        /// Adds one string-typed column per descriptor, named after the field.
        /// DataColumnCollection.Add throws on a repeated name.
        /// </summary>
        public void PopulateColumns()
        {
                foreach (Field field in _dataRecord.FieldDescriptors)
                    this.Columns.Add(field.Name);
            

        }


        /// <summary>
        /// Visits every record from the first: GetRow is read before each MoveNext, and rows whose
        /// read failed are skipped. If MoveFirst returns false, the table stays empty. A row with
        /// more values than columns makes Rows.Add throw.
        /// </summary>
        public void LoadData()
        {
                if (_dataRecord.MoveFirst())
                {
                    do
                    {
                        object[] rec = _dataRecord.GetRow();
                        if (rec != null)
                            this.Rows.Add(rec);
                    } while (_dataRecord.MoveNext());
                }
        }

    }

    /// <summary>
    /// Holds the late-bound engine instance (Sdo and its type), the data location it was created
    /// for, and the workspace made from it.
    /// </summary>
    public class SDO
    {
        public Type sdoType = null;
        public object Sdo = null;
        public Accdata Accdata { get; set; }
        public Workspace Workspace { get; set; }

        public string GetErrorText()
        {
            // GetErrorText reads the engine's LastError. If that lookup fails, oText stays null
            // and the text is empty.
            if (this.Sdo == null)
                return "SDO has not been instantiated";

            Object oError = null;
            Object oText = null;
            Object oCode = null;
            try
            {
                oError = this.Sdo.GetType().InvokeMember("LastError", BindingFlags.GetProperty, null, this.Sdo, null);
                oText = oError.GetType().InvokeMember("Text", BindingFlags.GetProperty, null, oError, null);
                oCode = oError.GetType().InvokeMember("Code", BindingFlags.GetProperty, null, oError, null);

            }
            catch { }


            return Convert.ToString(oText);
        }
        /// <summary>
        /// Stores accdata even when creation fails, because Workspace.Connect later reads its Path
        /// from here. On failure, the info text names the DLL and installer by the version's
        /// numeric value followed by 0, so a value N gives sg50SDOEngineN0.dll.
        /// </summary>
        public Result CreateSDOEngine(Accdata accdata)
        {
            this.Accdata = accdata;
            try
            {
                // The ProgID is "SDOEngine." followed by the numeric value of the version enum.
                // CreateObject throws when no class is registered under it.
                this.Sdo = Microsoft.VisualBasic.Interaction.CreateObject("SDOEngine." + ((int)accdata.Version).ToString());
                this.sdoType = this.Sdo.GetType();
                InfoClass info = new InfoClass("Create SDOEngine", "This attempts to create an SDOEngine object for " + accdata.Version.ToString(),
                    "Sucessfully creates the SDOEngine object.  This means that the SDO has been sucessfully installed locally and can be programatically accessed");
                return new Result("Create SDOEngine", "SDOEngine Created", true, null, null, info);
            }
            catch (Exception ex)
            {
                InfoClass info = new InfoClass("Create SDOEngine", "This attempts to create an SDOEngine object for " + accdata.Version.ToString(),
                    "Failed to create SDOEngine object.  This means that the SDO has not sucessfully installed locally.  It is possible that you need to call regsvr32.exe as administrator on the sg50SDOEngine" + ((int)accdata.Version).ToString() +  "0.dll  dll",
                    "If you do not have Sage Accounts installed locally you would first need to run the SDOEngine" + ((int)accdata.Version).ToString() + "0.exe to install the dependant dlls and setup the local directory structures");

                return new Result("Create SDOEngine", ex.Message, false, null, null, info);

            }
        }

        /// <summary>
        /// Needs CreateSDOEngine to have succeeded first. The Workspace wrapper is assigned before
        /// the engine's Workspaces.Add runs, so if Add throws, the property still holds a wrapper
        /// whose workspace field is null, and that wrapper's CreateObject reports this.
        /// </summary>
        public Result CreateWorkspace()
        {
            if (Sdo == null)
                return new Result("Create Workspace", "SDOEngine = Null", false, null, null, null);
            
            try
            {
                Object oWorkspaces = Sdo.GetType().InvokeMember("Workspaces", BindingFlags.GetProperty, null,Sdo,null);
                Workspace = new Workspace(this);
                Workspace.workspace = oWorkspaces.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oWorkspaces, null);
                return new Result("Create Workspace", "Worksapce Created", true, null, null, null);
            }
            catch (Exception ex)
            {
                return new Result("Create Workspace", ex.Message, false, null, null, null);
            }
        }
        
        /// <summary>
        /// Reads the engine's IsRegistered property. A throw is reported as a failed check with the
        /// engine's last error text appended, which keeps it distinct from a plain false.
        /// </summary>
        public Result IsRegistered()
        {

            if (Sdo == null)
            {
                InfoClass info = new InfoClass("SDO IsRegistered", 
                    "Has the SDO been registered with a correct serial number and activation key",
                    "Unable to check because the SDO Object has not been instaniated.  Click 'Test Connection' to diagnose the problem");
                return new Result("SDO IsRegistered", "Unable to check IsRegistered", false, null, null, info);
            }

            bool bReg = false;
            try
            {
               
                bReg = (bool)Sdo.GetType().InvokeMember("IsRegistered", BindingFlags.GetProperty, null,Sdo,  null);
            }
            catch
            {
                InfoClass info = new InfoClass("SDO IsRegistered",
                    "Has the SDO been registered with a correct serial number and activation key",
                    "Unable to check IsRegistered as it caused an exception.  " + GetErrorText());
                return new Result("SDO IsRegistered", "Unable to check IsRegistered", false, null, null, info);
            }
            if (bReg)
            {
                InfoClass info = new InfoClass("SDO IsRegistered",
                    "Has the SDO been registered with a correct serial number and activation key",
                    "SDO IsRegistered is true");
                return new Result("SDO IsRegistered", "SDO IsRegistered is true", true, null, null, info);
            }
            else
            {
                InfoClass info = new InfoClass("SDO IsRegistered",
                    "Has the SDO been registered with a correct serial number and activation key",
                    "SDO IsRegistered is false");
                return new Result("SDO IsRegistered", "SDO IsRegistered is false", false, null, null, info);
            }

        }

        public Result RegisterSDO(string serial, string key)
        {
            if (Sdo == null)
            {
                InfoClass info = new InfoClass("Register SDO",
                    "This attempts to register the SDO  with Serial: " + serial + " and Key: " + key,
                    "Unable to register because the SDO Object has not been instaniated.  Click 'Test Connection' to diagnose the problem");
                return new Result("Register SDO", "Failed to Register", false, null, null, info);
            }
            // Serial and key are each trimmed, padded or cut to seven characters, upper-cased and
            // stripped of spaces: " ab12 " gives "AB12", "abcdefghi" gives "ABCDEFG" and "ab cd"
            // gives "ABCD". A null serial or key throws here, outside the try.
            object[] rv = { serial.Trim().PadRight(7, ' ').Substring(0,7).ToUpper().Replace(" ", ""),
                key.Trim().PadRight(7, ' ').Substring(0,7).Replace(" ", "").ToUpper(),
                "SDO Tester 3.0",
                "3rd Party Developer", (byte)17 };

            bool bReg = false;

            try
            {
                
                
                // Register is invoked as a property read with the five arguments, and its result
                // must be a bool.
                bReg = (bool)Sdo.GetType().InvokeMember("Register", BindingFlags.GetProperty, null,Sdo, rv);
            }
            catch
            {
                InfoClass info = new InfoClass("Register SDO",
                    "This attempts to register the SDO  with Serial: " + serial + " and Key: " + key,
                    "Unable to register as registering caused an exception.  " + GetErrorText());
                return new Result("Register SDO", "Failed to Register", false, null, null, info);

            }
            if (bReg)
            {
                InfoClass info = new InfoClass("Register SDO",
                    "This attempts to register the SDO  with Serial: " + serial + " and Key: " + key,
                    "Registered Sucessfully");
                return new Result("Register SDO", "Register Sucessfully", true, null, null,info);

            }
            else
            {
                InfoClass info = new InfoClass("Register SDO",
                    "This attempts to register the SDO  with Serial: " + serial + " and Key: " + key,
                    "Unable to register as registering returned false");
                return new Result("Register SDO", "Failed to Register", false, null, null, info);
            }
        }

       
        /// <summary>
        /// Drops the reference to the engine object when this wrapper is finalized.
        /// </summary>
        ~SDO()
        {
            Sdo = null;
        }
    }

    /// <summary>
    /// Wraps one engine workspace object together with the SDO that created it. Every call here
    /// goes through the workspace field set by SDO.CreateWorkspace.
    /// </summary>
    public class Workspace
    {
        public object workspace = null;
        public SDO SDO { get; set; }

        public Workspace(SDO sdo)
        {
            this.SDO = sdo;
        }

        /// <summary>
        /// Uses the same LastError lookup as SDO.GetErrorText, reached through the owning SDO, and
        /// returns an empty string when the lookup fails.
        /// </summary>
        public string GetErrorText()
        {
            if (this.SDO == null)
                return "SDO has not been instantiated";

            if (this.SDO.Sdo == null)
                return "SDO has not been instantiated";

            Object oError = null;
            Object oText = null;
            Object oCode = null;
            try
            {
                oError = SDO.Sdo.GetType().InvokeMember("LastError", BindingFlags.GetProperty, null, SDO.Sdo, null);
                oText = oError.GetType().InvokeMember("Text", BindingFlags.GetProperty, null, oError, null);
                oCode = oError.GetType().InvokeMember("Code", BindingFlags.GetProperty, null, oError, null);

            }
            catch { }


            return Convert.ToString(oText);
        }
        /// <summary>
        /// On success, the Result carries the created data object in Value and its runtime type in
        /// TypeOf. Schema.GetSchemaForObject reads the object from Value.
        /// </summary>
        public Result CreateObject(string objectName)
        {
            if (this.SDO == null)
                return new Result("Workspace Create Object", "SDOEngine = Null", false, null, null, null);


            if (this.workspace == null)
                return new Result("Workspace Create Object", "Workspace = Null", false, null, null,null);


            try
            {
                Object dataObject = this.workspace.GetType().InvokeMember("CreateObject", BindingFlags.InvokeMethod, null,this.workspace, new object[] { objectName });

                return new Result("Workspace Create Object " + objectName, "Object Created", true, dataObject, dataObject.GetType(),null);
            }
            catch (Exception ex)
            {
                return new Result("Workspace Create Object " + objectName, ex.Message, false, null, null,null);
            }
        }
        /// <summary>
        /// Returns null when the workspace is null, when its DataObjects lookup throws, or when
        /// that collection is not enumerable. Otherwise it returns one Schema per readable data
        /// object.
        /// </summary>
        public List<Schema> GetSchema()
        {
            List<Schema> schemalist = new List<Schema>();
            try
            {
                Object DataObjects = this.workspace.GetType().InvokeMember("DataObjects", BindingFlags.GetProperty, null, this.workspace, null);
                return Schema.GetListOfObjects( this, DataObjects);
            }
            catch { }
            return null;
        }
        
        /// <summary>
        /// Passes the data path from the owning SDO's Accdata, the user, the password and a fixed
        /// identifier string to the engine's Connect, whose return must be a bool.
        /// </summary>
        public Result Connect(string user, string pass)
        {
            try
            {
                object[] connectArgs = { this.SDO.Accdata.Path, user, pass, "unqiueid" };
                Object oConnection = this.workspace.GetType().InvokeMember("Connect", BindingFlags.InvokeMethod, null, this.workspace, connectArgs);
                if ((bool)oConnection)
                {
                    InfoClass info = new InfoClass("Connect", "Connection to the data has been sucessfully established");
                    return new Result("Connect", "Success", true, null, null,info);
                }
                else
                {
                    InfoClass info = new InfoClass("Connect", "Connection to the data failed");
                    return new Result("Connect", "Connection Failure", false, null, null,info);
                }
            }
            catch(Exception ex)
            {
                Object oError = null;
                Object oText = null;
                Object oCode = null;
                try
                {
                    oError = SDO.Sdo.GetType().InvokeMember("LastError", BindingFlags.GetProperty, null, SDO.Sdo, null);
                    oText = oError.GetType().InvokeMember("Text", BindingFlags.GetProperty, null, oError, null);
                    oCode = oError.GetType().InvokeMember("Code", BindingFlags.GetProperty, null, oError, null);

                }
                catch { }


                // The error code and text are read from the engine's LastError. If that lookup
                // fails they are empty, and an exception with no inner exception gives its own message.
                switch (Convert.ToString(oCode))
                {
                    // Only engine code 31 gets the extra info explaining that the SDO must be
                    // registered for the current TestEnvrionment.Version; any other code gets
                    // none.
                    case "31":
                        InfoClass info = new InfoClass("Connection Error", "This error has occured because the SDO is not registered",
                            "You need to register the " + TestEnvrionment.Version + " SDO Serial number and Activation key on this machine.",
                            "You can request this from Resseller Services on 0845 111 77 33 option 1 then 3");
                        // Reflection wraps exceptions thrown by the engine in a
                        // TargetInvocationException, which is why the inner message is preferred.
                        // The failure Result keeps the code and text in Value, typed as string.
                        return new Result("Connect", "Connection Failure because " + (ex.InnerException ?? ex).Message + " { Code:" + oCode + "  " + oText + " }", false,
                        "Code:" + oCode + "  " + oText, "".GetType(), info);
                    default:
                        return new Result("Connect", "Connection Failure because " + (ex.InnerException ?? ex).Message + " { Code:" + oCode + "  " + oText + " }", false,
                        "Code:" + oCode + "  " + oText, "".GetType(),null);
                }
            }

        }
        /// <summary>
        /// Any exception from the engine is caught here, so the caller gets no indication that
        /// Disconnect failed.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                this.workspace.GetType().InvokeMember("Disconnect", BindingFlags.InvokeMethod, null, this.workspace, null);
   
            }
            catch (Exception)
            {

                Object oError = null;
                Object oText = null;
                Object oCode = null;
                try
                {
                    oError = SDO.Sdo.GetType().InvokeMember("LastError", BindingFlags.GetProperty, null, SDO.Sdo, null);
                    oText = oError.GetType().InvokeMember("Text", BindingFlags.GetProperty, null, oError, null);
                    oCode = oError.GetType().InvokeMember("Code", BindingFlags.GetProperty, null, oError, null);

                }
                catch { }
            }
        }
    }
}
