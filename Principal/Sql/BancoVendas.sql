CREATE TABLE [VendaC] (
    [Codigo] varchar(255) NULL,
    [Status] varchar(255) NULL
);
