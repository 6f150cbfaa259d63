-- The site's database on MariaDB: tables, the stored procedures that ATDAL and the pages'
-- SqlDataSource controls call by name (parameters named as ATDAL names them, without the @),
-- and the first administrator. Loaded by scripts/serve into a new database.

CREATE TABLE usuarios (
    id INT AUTO_INCREMENT PRIMARY KEY,
    usuario VARCHAR(50) NOT NULL UNIQUE,
    contrasena VARCHAR(50) NOT NULL,
    nombre VARCHAR(100) NOT NULL
);

INSERT INTO usuarios (usuario, contrasena, nombre) VALUES ('admin', 'admin', 'Administrador');

DELIMITER //

CREATE PROCEDURE procUsuariosObtenerPorUsuarioContrasena(IN usuario VARCHAR(50), IN contrasena VARCHAR(50))
BEGIN
    SELECT u.id, u.usuario, u.nombre FROM usuarios u WHERE u.usuario = usuario AND u.contrasena = contrasena;
END //

DELIMITER ;
