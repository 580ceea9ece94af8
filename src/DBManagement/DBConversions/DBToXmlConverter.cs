/*
 * Rebuilds a configuration XML from a SQLite database. initializeBasics creates the Converter root
 * and fills CONFIGURATION, then CONVERSION/ID1, then GENERAL, in that order, and saves the file.
 * It disposes the connection and clears the pools even when a step throws. Every query goes
 * through read, which opens and closes the one shared connection around a single parameterised
 * command and returns a fully loaded table, so the writers can nest queries inside loops over
 * earlier results. writeChannels walks channels, then nodes. writeNode adds node parameters,
 * profiles, associations and objects, and writeMappings groups the flat mapping rows back into
 * source, row and target elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Xml;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.DBConversions
{
    /// <summary>
    /// Writes a configuration database made by XmlToDBConverter back out as a configuration XML:
    /// GENERAL, the channels with their parameters, nodes, profiles, associations and objects, and
    /// the mappings under CONVERSION/ID1. Parameters come back as elements named after the stored
    /// name, with that name also as their Type attribute.
    /// </summary>
    class DBToXmlConverter
    {
        private SQLiteConnection db_Connection;
        private XmlDocument xmlDoc;

        public void initializeBasics(string dbFile, string xmlFile, string tempDir)
        {
            // Created before the try, so if creating the connection fails the finally block does
            // not run.
            db_Connection = GenericFunctions.createConnection("Data Source=" + dbFile + ";Version=3;");
            try
            {
                xmlDoc = new XmlDocument();
                XmlElement converter = xmlDoc.CreateElement("Converter");
                xmlDoc.AppendChild(converter);

                XmlElement config = add(converter, "CONFIGURATION");
                writeChannels(config);
                XmlElement conversion = add(converter, "CONVERSION");
                writeMappings(add(conversion, "ID1"));

                XmlElement general = add(converter, "GENERAL");
                // Each GENERAL row becomes a child named after attrName with the value as its
                // text; unlike addParam, no Type attribute is set.
                foreach (DataRow dr in read("select attrName, attrValue from " + table(1)).Rows)
                    add(general, dr[0].ToString()).InnerText = dr[1].ToString();

                xmlDoc.Save(xmlFile);
            }
            finally
            {
                db_Connection.Dispose();
                // Clearing the pools closes pooled connections too, so the database file is not
                // held open after the export.
                SQLiteConnection.ClearAllPools();
            }
        }

        private static string table(int nodeType)
        {
            return Constants.getDBTableName(nodeType);
        }

        private DataTable read(string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            // Opening and closing per query is what lets a caller loop over one result's rows
            // while issuing further reads: the table is fully loaded before the connection closes.
            db_Connection.Open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, db_Connection);
                // Values bind by position: read(sql, 5, 7) binds @p0 to 5 and @p1 to 7, so a query
                // naming @p2 needs three values.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    dt.Load(reader);
            }
            finally
            {
                db_Connection.Close();
            }
            return dt;
        }

        private XmlElement add(XmlNode parent, string name)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            parent.AppendChild(element);
            return element;
        }

        private void addParam(XmlNode parent, string name, string value)
        {
            XmlElement element = add(parent, name);
            // The Type attribute repeats the element name: addParam(row, "GPC", "3") yields <GPC
            // Type="GPC">3</GPC>.
            element.SetAttribute("Type", name);
            element.InnerText = value;
        }

        private void addParams(XmlNode parent, DataTable rows)
        {
            foreach (DataRow dr in rows.Rows)
                addParam(parent, dr["attrName"].ToString(), dr["attrValue"].ToString());
        }

        private void writeChannels(XmlElement config)
        {
            // Channels come out in ascending chID; each becomes Channel-<chID>, with its protocol
            // name in the Name attribute.
            foreach (DataRow ch in read("select chID, protocolName from " + table(2) + " order by chID").Rows)
            {
                int chID = Convert.ToInt32(ch[0]);
                XmlElement channel = add(config, "Channel-" + chID);
                channel.SetAttribute("Name", ch[1].ToString());
                // Parameters are ordered by paramNo so they keep their stored order under PRM.
                addParams(add(channel, "PRM"), read("select attrName, attrValue from " + table(3) + " where chID = @p0 order by paramNo", chID));

                foreach (DataRow nd in read("select nodeID from " + table(4) + " where chID = @p0 order by nodeID", chID).Rows)
                    writeNode(channel, Convert.ToInt32(nd[0]));
            }
        }

        private void writeNode(XmlElement channel, int nodeID)
        {
            // Names the node and its sections: node 3 gives Node_3 with children Node_3Profile,
            // Node_3Association and Node_3Object.
            string prefix = "Node_" + nodeID;
            XmlElement node = add(channel, prefix);
            addParams(add(node, "NPRM"), read("select attrName, attrValue from " + table(5) + " where nodeID = @p0 order by paramNo", nodeID));

            DataTable profiles = read("select * from " + table((int)Constants.NODE_TYPE.PROFILE) + " where nodeID = @p0 order by gpID", nodeID);
            // A section is written only when it has rows, so a node without profiles has no
            // Profile element at all.
            if (profiles.Rows.Count > 0)
            {
                XmlElement profileNode = add(node, prefix + "Profile");
                foreach (DataRow pr in profiles.Rows)
                {
                    // Each profile row is named after its gpID, for example Row12, and gets the
                    // key columns and fixed fields before its stored attributes.
                    XmlElement row = add(profileNode, "Row" + pr["gpID"]);
                    addKeyColumns(row, pr);
                    addParam(row, "GPC", pr["typeID"].ToString());
                    addParam(row, "DIAG", pr["isDiag"].ToString());
                    addParam(row, "DBAND", pr["deadBand"].ToString());
                    addParam(row, "DESC", pr["description"].ToString());
                    addParams(row, read("select attrName, attrValue from " + table((int)Constants.NODE_TYPE.PROFILE_ATTRIBUTE) + " where gpID = @p0", pr["gpID"]));
                    // NCHARS and SELREQ also stay among the attributes unless a whitelist dropped them.
                    if (pr["nChars"].ToString() != string.Empty && row["NCHARS"] == null)
                        addParam(row, "NCHARS", pr["nChars"].ToString());
                    // row["SELREQ"] finds the first child element of that name, so the column
                    // value is added only when the attribute rows did not already supply it.
                    if (pr["selRequired"].ToString() != string.Empty && row["SELREQ"] == null)
                        addParam(row, "SELREQ", pr["selRequired"].ToString());
                }
            }

            // Distinct IDs first, then one query per ID collects that association's attributes, in
            // the order the rows are read.
            DataTable assocs = read("select distinct associationID from " + table((int)Constants.NODE_TYPE.ASSOCIATION) + " where nodeID = @p0 order by associationID", nodeID);
            if (assocs.Rows.Count > 0)
            {
                XmlElement assocNode = add(node, prefix + "Association");
                foreach (DataRow a in assocs.Rows)
                    addParams(add(assocNode, "Association" + a[0]), read("select attrName, attrValue from " + table((int)Constants.NODE_TYPE.ASSOCIATION) + " where nodeID = @p0 and associationID = @p1", nodeID, a[0]));
            }

            // The union merges and de-duplicates IDs from the model, capture and SAP tables, so an
            // object present only in capture or SAP rows still gets an element.
            DataTable objects = read("select ObjectId from " + table((int)Constants.NODE_TYPE.MODEL_OBJECT) + " where nodeID = @p0 union select ObjectId from " + table((int)Constants.NODE_TYPE.CAPTURE_OBJECT) +
                " where nodeID = @p0 union select ObjectId from " + table((int)Constants.NODE_TYPE.SAP) + " where nodeID = @p0 order by ObjectId", nodeID);
            if (objects.Rows.Count > 0)
            {
                XmlElement objectNode = add(node, prefix + "Object");
                foreach (DataRow o in objects.Rows)
                {
                    XmlElement obj = add(objectNode, "Object" + o[0]);
                    // OBJPRM is read from the model table only, so an object known only through
                    // capture or SAP rows gets an empty OBJPRM.
                    addParams(add(obj, "OBJPRM"), read("select attrName, attrValue from " + table((int)Constants.NODE_TYPE.MODEL_OBJECT) + " where nodeID = @p0 and ObjectId = @p1", nodeID, o[0]));
                    writeSubObjects(obj, "Capture_Objects", "C_Object", table((int)Constants.NODE_TYPE.CAPTURE_OBJECT), "captureObjectID", nodeID, o[0]);
                    writeSubObjects(obj, "SAP_List", "SAP_", table((int)Constants.NODE_TYPE.SAP), "sapObjectID", nodeID, o[0]);
                }
            }
        }

        /// <summary>
        /// Writes the capture or SAP list of one object: the list element appears only if at least
        /// one ID exists, and its items are named prefix plus ID, for example C_Object2 or SAP_4.
        /// </summary>
        private void writeSubObjects(XmlElement obj, string listName, string itemPrefix, string tableName, string idColumn, int nodeID, object objectID)
        {
            DataTable ids = read("select distinct " + idColumn + " from " + tableName + " where nodeID = @p0 and ObjectId = @p1 order by " + idColumn, nodeID, objectID);
            if (ids.Rows.Count == 0)
                return;
            XmlElement list = add(obj, listName);
            foreach (DataRow id in ids.Rows)
                addParams(add(list, itemPrefix + id[0]), read("select attrName, attrValue from " + tableName + " where nodeID = @p0 and ObjectId = @p1 and " +
                    idColumn + " = @p2", nodeID, objectID, id[0]));
        }

        private void addKeyColumns(XmlElement row, DataRow dr)
        {
            addParam(row, "KEY1", dr["key1"].ToString());
            addParam(row, "KEY2", dr["key2"].ToString());
            addParam(row, "KEY3", dr["key3"].ToString());
            addParam(row, "KEY4", dr["key4"].ToString());
        }

        /// <summary>
        /// One element per source node (M&lt;n&gt; for a master, S&lt;n&gt; otherwise), one
        /// MRow/SRow per source row, one MAP per target node and one Row per mapped point.
        /// </summary>
        private void writeMappings(XmlElement idNode)
        {
            // sources maps a full source name such as "Channel-2 Node_5" to its element; groups
            // maps source/row/target keys to their MAP element, so repeated rows reuse the same
            // elements.
            Dictionary<string, XmlElement> sources = new Dictionary<string, XmlElement>();
            Dictionary<string, XmlElement> groups = new Dictionary<string, XmlElement>();
            // Ordering by rowid keeps the stored order, which decides how the rows are numbered
            // under each MAP.
            foreach (DataRow m in read("select * from mapTable order by rowid").Rows)
            {
                int srcNode = Convert.ToInt32(m["srcNodeID"]);
                int destNode = Convert.ToInt32(m["destNodeID"]);
                // srcNodeType 1 gives M, anything else gives S: slave node 5 on channel 2 becomes
                // an element S5 with Name "Channel-2 Node_5".
                string srcType = Convert.ToInt32(m["srcNodeType"]) == 1 ? "M" : "S";
                string srcName = "Channel-" + m["srcChID"] + " Node_" + srcNode;
                if (!sources.ContainsKey(srcName))
                {
                    XmlElement src = add(idNode, srcType + srcNode);
                    src.SetAttribute("Name", srcName);
                    sources.Add(srcName, src);
                }
                string rowName = srcType + "Row" + m["gpID"];
                string groupKey = srcName + "/" + rowName + "/" + destNode;
                if (!groups.ContainsKey(groupKey))
                {
                    XmlElement rowGroup = null;
                    // Looks for an existing MRow/SRow child of the same name, so different targets
                    // of one source row share a single row element.
                    foreach (XmlNode child in sources[srcName].ChildNodes)
                    {
                        if (child.Name == rowName)
                            rowGroup = (XmlElement)child;
                    }
                    if (rowGroup == null)
                        rowGroup = add(sources[srcName], rowName);
                    XmlElement map = add(rowGroup, "MAP" + destNode);
                    // The attribute name tells the target's kind: MNODE when destNodeType is 1,
                    // SNODE otherwise, holding the target's channel and node name.
                    map.SetAttribute(Convert.ToInt32(m["destNodeType"]) == 1 ? "MNODE" : "SNODE", "Channel-" + m["destChID"] + " Node_" + destNode);
                    groups.Add(groupKey, map);
                }
                XmlElement mapGroup = groups[groupKey];
                // Rows are numbered from the current child count: the first three points under a
                // MAP become Row1, Row2 and Row3.
                XmlElement row = add(mapGroup, "Row" + (mapGroup.ChildNodes.Count + 1));
                addKeyColumns(row, m);
                addParam(row, "GPC", m["typeID"].ToString());
                // DBAND is always written with an empty value here, unlike profile rows, which
                // carry the stored dead band.
                addParam(row, "DBAND", string.Empty);
                addParam(row, "DESC", m["description"].ToString());
                if (m["selRequired"].ToString() != string.Empty)
                    addParam(row, "SELREQ", m["selRequired"].ToString());
                // Mapping attributes go only on the first row of each MAP group, read by gpID and
                // target node.
                if (mapGroup.ChildNodes.Count == 1)
                    addParams(row, read("select attrName, attrValue from mapAttrTable where gpID = @p0 and destNodeID = @p1", m["gpID"], destNode));
            }
        }
    }
}
