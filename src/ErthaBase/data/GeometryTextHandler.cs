using System.Text;
using Npgsql;
using Npgsql.BackendMessages;
using Npgsql.PostgresTypes;
using Npgsql.TypeHandling;
using Npgsql.TypeMapping;

namespace ErthaBase.data
{
    /// <summary>
    /// Reads a PostGIS geometry column as the hex text of its EWKB, so that SELECT * on a spatial
    /// table fills a DataTable.
    /// </summary>
    public class GeometryTextHandler : NpgsqlSimpleTypeHandler<string>
    {
        public GeometryTextHandler(PostgresType tipo) : base(tipo)
        {
        }

        /// <summary>
        /// Registers the handler for the type geometry, once, when the program starts.
        /// </summary>
        public static void Registra()
        {
            NpgsqlConnection.GlobalTypeMapper.AddMapping(new NpgsqlTypeMappingBuilder
            {
                PgTypeName = "geometry",
                TypeHandlerFactory = new Factory()
            }.Build());
        }

        public override string Read(NpgsqlReadBuffer buf, int len, FieldDescription fieldDescription = null)
        {
            byte[] dati = new byte[len];
            buf.ReadBytes(dati, 0, len);
            StringBuilder testo = new StringBuilder(len * 2);
            foreach (byte b in dati) testo.Append(b.ToString("X2"));
            return testo.ToString();
        }

        public override int ValidateAndGetLength(string value, NpgsqlParameter parameter)
        {
            throw new System.NotSupportedException();
        }

        public override void Write(string value, NpgsqlWriteBuffer buf, NpgsqlParameter parameter)
        {
            throw new System.NotSupportedException();
        }

        class Factory : NpgsqlTypeHandlerFactory<string>
        {
            public override NpgsqlTypeHandler<string> Create(PostgresType pgType, NpgsqlConnection conn)
            {
                return new GeometryTextHandler(pgType);
            }
        }
    }
}
