/*
 * Row describing one lock: whether it is held, when it was granted and who holds it. The time and
 * the holder are nullable, so a lock that is not held can leave both empty.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CymeVan.Models.ContextGeneral;

public class Databasechangeloglock
{
    public int Id { get; set; }

    public bool Locked { get; set; }

    public DateTime? Lockgranted { get; set; }

    public string? Lockedby { get; set; }
}
