// Stand-in for the news module's typed DataSet (Belmeza.Project.News.SchemaNewsDisplay), not part
// of this product's sources: the news items shown as tiles in the portal.
using System;
using System.Data;
using Belmeza.Utility.Basics;

namespace Belmeza.Project.News
{
    public class SchemaNewsDisplay : DataSet
    {
        public SchemaNewsDisplay()
        {
            DataSetName = "SchemaNewsDisplay";
            Tables.Add(new tNewsDataTable());
        }

        public tNewsDataTable tNews => (tNewsDataTable)Tables["tNews"];

        public class tNewsDataTable : cTypedTable<tNewsRow>
        {
            public tNewsDataTable() : base("tNews", b => new tNewsRow(b),
                "id", typeof(int), "name", typeof(string), "displayed", typeof(bool), "userPersonName", typeof(string),
                "changedOn", typeof(DateTime), "url", typeof(string), "idOtLink", typeof(string), "priority", typeof(int),
                "description", typeof(string), "picture", typeof(byte[]), "scalePicture", typeof(bool))
            {
                setKey("id", false);
            }
        }

        public class tNewsRow : cTypedRow
        {
            internal tNewsRow(DataRowBuilder builder) : base(builder) { }

            public int id => get<int>("id");
            public string name => str("name");
            public bool displayed => get<bool>("displayed");
            public string userPersonName => strEmpty("userPersonName");
            public DateTime changedOn => get<DateTime>("changedOn");
            public string url => str("url");
            public string idOtLink => str("idOtLink");
            public int priority => get<int>("priority");
            public string description => str("description");
            public byte[] picture => get<byte[]>("picture");
            public bool scalePicture => get<bool>("scalePicture");

            public bool IsnameNull() => IsNull("name");
            public bool IsurlNull() => IsNull("url");
            public bool IsidOtLinkNull() => IsNull("idOtLink");
            public bool IsdescriptionNull() => IsNull("description");
            public bool IspictureNull() => IsNull("picture");
        }
    }
}
