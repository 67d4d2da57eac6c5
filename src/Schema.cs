/*
 * Discovers the layout of the engine's data objects by late binding. GetListOfObjects walks an
 * enumerable collection, reads each item's Name and Type, and asks GetSchemaForObject to create an
 * instance through the Workspace and read its field descriptors. Field wraps either one
 * descriptor, one field value or a .NET property, and its WriteLine gives a four-column row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SDO_Tester__1._1
{
    public class Schema
    {
        public String _objectName { get; set; }
        public string _type { get; set; }
        public List<Field> Fields { get; set; }

        public Schema()
        {
            this.Fields = new List<Field>();
        }
        
        /// <summary>
        /// Returns null when the collection is not enumerable. An item whose Name or Type lookup
        /// throws is left out rather than ending the walk.
        /// </summary>
        public static List<Schema> GetListOfObjects( Workspace wsp, System.Object dataObjectObj)
        {
           
            if (dataObjectObj is System.Collections.IEnumerable)
                
            {
                List<Schema> list = new List<Schema>();
                foreach (var item in dataObjectObj as System.Collections.IEnumerable)
                {
                    try
                    {

                        Schema schema = new Schema();
                        schema._objectName = item.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, item, null).ToString();
                        schema._type = item.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, item, null).ToString();
                        schema.GetSchemaForObject(wsp);
                        list.Add(schema);

                    }
                    catch
                    {

                    }
                }
                return list;
            }
            
           
            return null;
        }

        public void GetSchemaForObject( Workspace wsp)
        {
            // The guard only stops work when fields were found earlier; an object that yielded no
            // fields is queried again on the next call.
            if (this.Fields.Count > 0) { return; }//Don't recalculate schema

            //Create an object of  this schema spec type using the 'wsp' workspace object
            try
            {
                Result wp = wsp.CreateObject(this._objectName);
                //Test to see if the wp is a DataObject with Fields or a DataObject with a Header that then has the fields
                //This is dependant on the object in question as either type can be returned by either the Create or Move function
                try
                {
                    // If creation failed, wp.Value is null and this line throws, sending control
                    // to the header branch. That branch throws as well and is swallowed, leaving
                    // Fields empty.
                    Object oField = wp.Value.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, wp.Value, null);
                    if (oField is System.Collections.IEnumerable)
                    {
                        foreach (var item in oField as System.Collections.IEnumerable)
                        {
                            Field field = new Field(item);
                            // Descriptors whose Name lookup failed leave Name null and are
                            // skipped, as are those with empty names.
                            if (field.Name != null)
                                if (field.Name != "")
                                    this.Fields.Add(field);
                        }
                    }
                }
                catch
                {
                    try
                    {
                        // In this branch the fields are read from the object's header instead of
                        // from the object itself.
                        Object oHeader = wp.Value.GetType().InvokeMember("header", BindingFlags.GetProperty, null, wp.Value, null);
                        Object oField = wp.Value.GetType().InvokeMember("Fields", BindingFlags.GetProperty, null, oHeader, null);

                        if (oField is System.Collections.IEnumerable)
                        {
                            foreach (var item in oField as System.Collections.IEnumerable)
                            {
                                Field field = new Field(item);
                                if (field.Name != null)
                                    if (field.Name != "")
                                        this.Fields.Add(field);
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                // Drops the created instance once its descriptors are copied.
                wp.Value = null;
            }
            catch
            {

            }
        }
    }

    public class Field
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Size { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// Reads Name, Type, Description and Length in that order; if one throws, it and every
        /// later property stay null. Type is parsed as an int and named through VarType, so 12
        /// gives "sdoVarChar" and a value the enum lacks, such as 3, gives "3".
        /// </summary>
        public Field(Object sdoField)
        {
            try
            {
                Name = sdoField.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, sdoField, null).ToString();
                this.Type = ((VarType)int.Parse(sdoField.GetType().InvokeMember("Type", BindingFlags.GetProperty, null, sdoField, null).ToString())).ToString();
                this.Description = sdoField.GetType().InvokeMember("Description", BindingFlags.GetProperty, null, sdoField, null).ToString();
                Size = sdoField.GetType().InvokeMember("Length", BindingFlags.GetProperty, null, sdoField, null).ToString();
            }
            catch
            {
                
            }
           
        }
        /// <summary>
        /// Keeps only the value, as text. A failed lookup, or a null value whose ToString throws,
        /// leaves Value null.
        /// </summary>
        public Field(Object sdoField, bool valueonly)
        {
            try
            {
                this.Value = sdoField.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, sdoField, null).ToString();
            }
            catch
            {
                this.Value = null;
            }

        }
        /// <summary>
        /// Builds a descriptor from a .NET property, where only the name and type are known.
        /// </summary>
        public Field(System.Reflection.PropertyInfo prop)
        {
            this.Name = prop.Name;
            this.Type = prop.PropertyType.ToString();
            this.Description = "Unable to retrieve";
            this.Size = "Unable to retrieve";
           
        }
        public Object[] WriteLine()
        {
            return new object[] { Name, Description, Type, Size };
        }

        /// <summary>
        /// Maps the numeric Type code of a descriptor to a readable name.
        /// </summary>
        public enum VarType
        {
            sdoVarChar = 12,
            sdoLongVarChar = -1,
            sdoInteger = 4,
            sdoSmallInt = 5,
            sdoTinyInt = -6,
            sdoDouble = 8,
            sdoFloat = 6,
            sdoTimeStamp = 11,
            sdoDate = 9,
            sdoBit = -7,


        }
    }
}
