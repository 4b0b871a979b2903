// Stand-in for FirebirdSql.EntityFrameworkCore.Firebird (not served): the smallest EF Core relational provider over FbConnection.
using System.Data;
using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.EntityFrameworkCore.Firebird;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.EntityFrameworkCore.Update;
using Microsoft.Extensions.DependencyInjection;

namespace Microsoft.EntityFrameworkCore
{
    public static class FbDbContextOptionsBuilderExtensions
    {
        /// <summary>Uses the Firebird server of the connection string (no migrations, no schema creation).</summary>
        public static DbContextOptionsBuilder UseFirebird(this DbContextOptionsBuilder builder, string connectionString)
        {
            // The stub offers only a connection string; the Firebird provider's UseFirebird also
            // takes an optional options callback and has an overload for an existing DbConnection.
            var extension = builder.Options.FindExtension<FbOptionsExtension>() ?? new FbOptionsExtension();
            ((IDbContextOptionsBuilderInfrastructure)builder).AddOrUpdateExtension(
                (FbOptionsExtension)extension.WithConnectionString(connectionString));
            return builder;
        }

        public static DbContextOptionsBuilder<TContext> UseFirebird<TContext>(this DbContextOptionsBuilder<TContext> builder, string connectionString)
            where TContext : DbContext => (DbContextOptionsBuilder<TContext>)UseFirebird((DbContextOptionsBuilder)builder, connectionString);
    }
}

namespace FirebirdSql.EntityFrameworkCore.Firebird
{
    internal sealed class FbOptionsExtension : RelationalOptionsExtension
    {
        private DbContextOptionsExtensionInfo? _info;

        public FbOptionsExtension() { }
        private FbOptionsExtension(FbOptionsExtension copy) : base(copy) { }

        public override DbContextOptionsExtensionInfo Info => _info ??= new ExtensionInfo(this);
        protected override RelationalOptionsExtension Clone() => new FbOptionsExtension(this);

        public override void ApplyServices(IServiceCollection services) =>
            new EntityFrameworkRelationalServicesBuilder(services)
                .TryAdd<LoggingDefinitions, FbLoggingDefinitions>()
                .TryAdd<IDatabaseProvider, DatabaseProvider<FbOptionsExtension>>()
                .TryAdd<IRelationalConnection, FbRelationalConnection>()
                .TryAdd<IRelationalDatabaseCreator, FbDatabaseCreator>()
                .TryAdd<IRelationalTypeMappingSource, FbTypeMappingSource>()
                .TryAdd<ISqlGenerationHelper, RelationalSqlGenerationHelper>()
                .TryAdd<IProviderConventionSetBuilder, FbConventionSetBuilder>()
                .TryAdd<IUpdateSqlGenerator, FbUpdateSqlGenerator>()
                .TryAdd<IModificationCommandBatchFactory, FbBatchFactory>()
                .TryAdd<IQuerySqlGeneratorFactory, FbQuerySqlGeneratorFactory>()
                .TryAddCoreServices();

        private sealed class ExtensionInfo(IDbContextOptionsExtension extension) : RelationalExtensionInfo(extension)
        {
            public override bool IsDatabaseProvider => true;
            public override void PopulateDebugInfo(IDictionary<string, string> debugInfo) { }
        }
    }

    internal sealed class FbLoggingDefinitions : RelationalLoggingDefinitions { }

    internal sealed class FbRelationalConnection(RelationalConnectionDependencies dependencies) : RelationalConnection(dependencies)
    {
        protected override DbConnection CreateDbConnection() => new FbConnection(ConnectionString);
    }

    /// <summary>No schema creation: the database and its tables are made by its own scripts.</summary>
    internal sealed class FbDatabaseCreator(RelationalDatabaseCreatorDependencies dependencies) : RelationalDatabaseCreator(dependencies)
    {
        /// <summary>
        /// All four operations throw in this stub, unlike the Firebird provider, whose creator
        /// checks, creates and drops databases and looks for user tables, so EnsureCreated and
        /// EnsureDeleted fail here.
        /// </summary>
        public override bool Exists() => throw new NotSupportedException();
        public override bool HasTables() => throw new NotSupportedException();
        public override void Create() => throw new NotSupportedException();
        public override void Delete() => throw new NotSupportedException();
    }

    internal sealed class FbConventionSetBuilder(ProviderConventionSetBuilderDependencies dependencies, RelationalConventionSetBuilderDependencies relational)
        : RelationalConventionSetBuilder(dependencies, relational) { }

    /// <summary>CLR types to Firebird 3 types; a Guid is CHAR(16) CHARACTER SET OCTETS.</summary>
    internal sealed class FbTypeMappingSource(TypeMappingSourceDependencies dependencies, RelationalTypeMappingSourceDependencies relational)
        : RelationalTypeMappingSource(dependencies, relational)
    {
        /// <summary>
        /// Only these six CLR types map; any other property type finds no mapping and EF rejects
        /// the model, unlike the Firebird provider, which also maps types such as long, short,
        /// double and byte arrays.
        /// </summary>
        private static readonly Dictionary<Type, RelationalTypeMapping> Mappings = new()
        {
            [typeof(int)] = new IntTypeMapping("INTEGER"),
            [typeof(bool)] = new BoolTypeMapping("BOOLEAN"),
            [typeof(string)] = new StringTypeMapping("VARCHAR(8191)", DbType.String),
            [typeof(decimal)] = new DecimalTypeMapping("NUMERIC(18,4)"),
            [typeof(DateTime)] = new FbTimestampTypeMapping(),
            [typeof(Guid)] = new FbGuidTypeMapping(),
        };

        protected override RelationalTypeMapping? FindMapping(in RelationalTypeMappingInfo mappingInfo) =>
            mappingInfo.ClrType is { } type && Mappings.TryGetValue(type, out var mapping) ? mapping : null;
    }

    /// <summary>TIMESTAMP literals take at most 4 fractional digits.</summary>
    internal sealed class FbTimestampTypeMapping : DateTimeTypeMapping
    {
        public FbTimestampTypeMapping() : base("TIMESTAMP", System.Data.DbType.DateTime) { }
        private FbTimestampTypeMapping(RelationalTypeMappingParameters parameters) : base(parameters) { }
        protected override RelationalTypeMapping Clone(RelationalTypeMappingParameters parameters) => new FbTimestampTypeMapping(parameters);
        protected override string SqlLiteralFormatString => "TIMESTAMP '{0:yyyy-MM-dd HH:mm:ss.ffff}'";
    }

    /// <summary>A Guid literal is the binary X'…' in big-endian byte order, as FbClient sends Guid parameters.</summary>
    internal sealed class FbGuidTypeMapping : GuidTypeMapping
    {
        public FbGuidTypeMapping() : base("CHAR(16) CHARACTER SET OCTETS", System.Data.DbType.Guid) { }
        private FbGuidTypeMapping(RelationalTypeMappingParameters parameters) : base(parameters) { }
        protected override RelationalTypeMapping Clone(RelationalTypeMappingParameters parameters) => new FbGuidTypeMapping(parameters);
        protected override string GenerateNonNullSqlLiteral(object value) =>
            $"X'{Convert.ToHexString(((Guid)value).ToByteArray(bigEndian: true))}'";
    }

    /// <summary>A SELECT without a table reads from RDB$DATABASE; OFFSET/FETCH from the base is valid Firebird 3.</summary>
    internal sealed class FbQuerySqlGenerator(QuerySqlGeneratorDependencies dependencies) : QuerySqlGenerator(dependencies)
    {
        protected override void GeneratePseudoFromClause() => Sql.Append(" FROM RDB$DATABASE");
    }

    internal sealed class FbQuerySqlGeneratorFactory(QuerySqlGeneratorDependencies dependencies) : IQuerySqlGeneratorFactory
    {
        public QuerySqlGenerator Create() => new FbQuerySqlGenerator(dependencies);
    }

    /// <summary>EF's statements as they are: DELETE/UPDATE … RETURNING 1 tell the rows affected.</summary>
    internal sealed class FbUpdateSqlGenerator(UpdateSqlGeneratorDependencies dependencies) : UpdateSqlGenerator(dependencies) { }

    /// <summary>One statement per command, as Firebird runs one statement at a time.</summary>
    internal sealed class FbBatchFactory(ModificationCommandBatchFactoryDependencies dependencies) : IModificationCommandBatchFactory
    {
        public ModificationCommandBatch Create() => new FbBatch(dependencies);
    }

    /// <summary>Firebird's … RETURNING gives one row of NULL, not no row, when nothing matched: that is 0 rows affected.</summary>
    internal sealed class FbBatch(ModificationCommandBatchFactoryDependencies dependencies) : SingularModificationCommandBatch(dependencies)
    {
        protected override int ConsumeResultSetWithRowsAffectedOnly(int commandIndex, RelationalDataReader reader)
        {
            if (!reader.Read() || reader.DbDataReader.IsDBNull(0))
                ThrowAggregateUpdateConcurrencyException(reader, commandIndex + 1, 1, 0);
            return commandIndex;
        }

        protected override async Task<int> ConsumeResultSetWithRowsAffectedOnlyAsync(int commandIndex, RelationalDataReader reader, CancellationToken cancellationToken)
        {
            if (!await reader.ReadAsync(cancellationToken) || await reader.DbDataReader.IsDBNullAsync(0, cancellationToken))
                await ThrowAggregateUpdateConcurrencyExceptionAsync(reader, commandIndex + 1, 1, 0, cancellationToken);
            return commandIndex;
        }
    }
}
