namespace JALVIREN.KUGI2015.Domain
{
    using Infrastructure.Data.NHibernate;

    public class SessionScope : Sc<JalvirenGen>
    {
        /// <summary>
        /// Runs once per process before the first scope is used, and binds JalvirenGen to the named
        /// session configuration.
        /// </summary>
        static SessionScope()
        {
            ScInitializer<JalvirenGen>.Init(JalvirenGen.NhSessionKey);
        }

        public SessionScope() { }

        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public static void InitStatelessSession()
        {
        }

        public SessionScope(NHibernate.FlushMode flushMode)
            : base(flushMode, SessionBehaviour.Transactional) { }

        public SessionScope(NHibernate.FlushMode flushMode, SessionBehaviour behaviour)
            : base(flushMode, behaviour) { }

    }

}
