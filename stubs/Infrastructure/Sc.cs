// Stand-in for the Infrastructure library's session scope (the library is not served): one NHibernate
// session factory per generator type, built from hibernate.cfg.xml beside the program and the
// AutoPersistenceModel that the generator gives, joined with the fluent ClassMaps of its assembly
// (a class that has a ClassMap is then not automapped again).
using System;
using System.IO;
using FluentNHibernate.Cfg;
using global::NHibernate;
using Infrastructure.Data.NHibernate.FluentNHibernate;

namespace Infrastructure.Data.NHibernate
{
    public enum SessionBehaviour
    {
        ReadOnly,
        Transactional
    }

    public static class ScInitializer<T> where T : IAutoPersistenceModelGenerator, new()
    {
        private static readonly object Gate = new object();
        private static ISessionFactory factory;

        /// <summary>Names the session factory of T; the first call builds it.</summary>
        public static void Init(string key)
        {
            lock (Gate)
            {
                if (factory != null) return;
                var configuration = new global::NHibernate.Cfg.Configuration()
                    .Configure(Path.Combine(AppContext.BaseDirectory, "hibernate.cfg.xml"));
                configuration.SessionFactoryName(key);
                factory = Fluently.Configure(configuration)
                    .Mappings(m => m.AutoMappings.Add(new T().Generate().AddMappingsFromAssembly(typeof(T).Assembly)))
                    .BuildSessionFactory();
            }
        }

        internal static ISessionFactory Factory
        {
            get { return factory; }
        }
    }

    public class Sc<T> : IDisposable where T : IAutoPersistenceModelGenerator, new()
    {
        private readonly ITransaction transaction;

        public Sc() : this(FlushMode.Auto, SessionBehaviour.Transactional) { }

        public Sc(FlushMode flushMode, SessionBehaviour behaviour)
        {
            Session = ScInitializer<T>.Factory.OpenSession();
            Session.FlushMode = flushMode;
            if (behaviour == SessionBehaviour.ReadOnly)
                Session.DefaultReadOnly = true;
            else
                transaction = Session.BeginTransaction();
        }

        public ISession Session { get; private set; }

        /// <summary>Commits the scope's transaction if the caller has not ended it, then closes the session.</summary>
        public void Dispose()
        {
            try
            {
                if (transaction != null && transaction.IsActive) transaction.Commit();
            }
            finally
            {
                Session.Dispose();
            }
        }
    }
}
