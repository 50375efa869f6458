/*
 * Maps the adjustment document with its lines as an owned collection, plus the warehouse, article
 * and lot-stock tables, each keyed by its codes.
 */
using Microsoft.EntityFrameworkCore;
using MyApp.Domain.Entities;

namespace MyApp.Persistence;

/// <summary>
/// Context de la base de dades. Les línies pertanyen al seu document (clau KeyDoc + Linia).
/// </summary>
public class MyAppDbContext(DbContextOptions<MyAppDbContext> options) : DbContext(options)
{
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Regularitzacio>(e =>
        {
            e.HasKey(r => r.KeyDoc);
            e.OwnsMany(r => r.Articles, a =>
            {
                a.WithOwner().HasForeignKey(l => l.KeyDoc);
                a.HasKey(l => new { l.KeyDoc, l.Linia });
                // Linia is assigned by Regularitzacio.AfegirArticle, so the database must not
                // generate it.
                a.Property(l => l.Linia).ValueGeneratedNever();
            });
        });
        modelBuilder.Entity<Magatzem>().HasKey(m => m.CodiMagatzem);
        modelBuilder.Entity<Article>().HasKey(a => a.CodiArticle);
        // An article without a lot uses an empty CodiSerieLot, which gives one row per article and
        // warehouse.
        modelBuilder.Entity<ExistenciaSerieLot>().HasKey(e => new { e.CodiArticle, e.CodiMagatzem, e.CodiSerieLot });
    }
}
