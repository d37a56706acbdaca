/*
 * Wraps one transaction on the shared EntityBase connection and gives it to its VersionRepository
 * through the Transaction property. Commit and Rollback throw unless BeginTransaction was called
 * first. Disposing releases the transaction.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;

namespace PersVcs
{
    public class DataRepository : IDataRepository, IDisposable
    {
        private SqlCeTransaction _transaction;
        private bool _disposed;

        public DataRepository()
        {
            Version = new VersionRepository();
        }

        public IVersionRepository Version { get; private set; }

        public SqlCeTransaction BeginTransaction()
        {
            // Each instance allows only one transaction: a second call throws while the field is
            // set.
            if (_transaction != null)
                throw new InvalidOperationException("A transaction has already been started. Only one transaction is allowed");

            _transaction = EntityBase.Connection.BeginTransaction();

            Version.Transaction = _transaction;

            return _transaction;
        }

        public void Commit()
        {
            if (_transaction == null)
                throw new InvalidOperationException("No transaction has been started");

            _transaction.Commit();
        }

        public void Rollback()
        {
            if (_transaction == null)
                throw new InvalidOperationException("No transaction has been started");

            _transaction.Rollback();
        }
        public void Dispose()
        {
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            // The transaction is touched only when Dispose() is the caller. From the finalizer the
            // transaction may already have been finalized, so only the flag is set.
            if (disposing)
            {
                if (_transaction != null)
                {
                    _transaction.Dispose();
                    _transaction = null;
                }
            }

            _disposed = true;
        }

        ~DataRepository()
        {
             Dispose(false);
        }
    }
}
