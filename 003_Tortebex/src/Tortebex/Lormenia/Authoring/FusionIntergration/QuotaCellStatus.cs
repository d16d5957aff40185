#region

using System.Collections.Generic;
using System.Linq;
using Tortebex.Framework;

#endregion

namespace Tortebex.Lormenia.Authoring.FusionIntergration
{
  /// <summary>
  ///   state of a quota cell
  /// </summary>
  [WSIgnore]
  public enum QuotaCellState
  {
    /// <summary>
    /// Opened is the first member, so a new CellStatus defaults to it.
    /// </summary>
    Opened,
    PessimisticallyClosed,
    OptimisticallyClosed
  } ;

  /// <summary>
  ///   valid state info per cell
  /// </summary>
  [WSIgnore]
  public sealed class CellStatus
  {
    public int CellId { get; set; }
    public QuotaCellState State { get; set; }

    public CellStatus()
    {
    }
  }

  /// <summary>
  ///   cell states of a quota
  /// </summary>
  [WSIgnore]
  public sealed class QuotaCellStatus
  {
    public QuotaCellStatus(int quotaId)
    {
      QuotaId = quotaId;
      // Starts empty so GetCellIdsByState works before any status is added.
      CellStatuses = new List<CellStatus>();
    }

    /// <summary>
    ///   quota id scopes the information given for a the set of this quota cells
    /// </summary>
    public int QuotaId { get; set; }

    /// <summary>
    ///   valid state info per cell
    /// </summary>
    public List<CellStatus> CellStatuses { get; set; }

    public List<int> GetCellIdsByState(QuotaCellState state)
    {
      // Keeps CellStatuses order and repeats a cell id once per matching entry; an empty list
      // yields an empty result, and a null CellStatuses or null entry throws.
      return CellStatuses.Where(x => x.State == state).Select(x => x.CellId).ToList();
    }
  }
}
