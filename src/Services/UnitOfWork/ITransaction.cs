/*
 * Declares a disposable transaction with Begin, which takes an optional name, plus Commit and
 * Rollback.
 */
using System;

namespace Belnedex.Revit.Domain.Services.UnitOfWork
{

    public interface ITransaction : IDisposable
    {
        void Begin(string name="");
        void Commit();
        void Rollback();
    }
}
